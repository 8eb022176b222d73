/*
 * Runs the auction inventory popup, which finds its scene nodes, plays the open sound and show
 * animation, and exposes the regular item holder container. It raises ItemsHolderReady when the
 * popup node's state machine emits "itemStartAppear", through a filter installed in OnShow.
 * InitButtons wires the close button through the base ProcessCloseButton with the Close result and
 * forwards info clicks as InfoButtonClicked. Closing first detaches the info handler, then hides
 * the promoted banner only if it is idle, and only after that plays the popup's hide animation.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Core.Utils;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Components;
using Monosyne.Scene;
using Monosyne.Scene.V3.Interactions;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using Monosyne.Events.Filters;
using Monosyne.Scene.V3.Events;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Tools;
using Monosyne.Events;

namespace BRITEVEX.Auctions.View.Popup
{
	[SceneResource("Auction/Popups/Inventory/sceneInventoryScreen@.object", ScreenConstructor.V3Blades, SceneVersion.V3)]
	public class AuctionsInventoryPopup :
		AuctionsPopupBase, IAuctionsInventoryPopup, IPresenterView
	{
		/// <summary>
		/// Starting with an empty delegate lets OnInfoClicked invoke it with no null check.
		/// </summary>
		public event Action InfoButtonClicked = delegate { };

		#region public_component data members

		public ControlNode _auctionInventoryPopup;
		public ControlNode _inventoryScreenSound;
		public ControlNode _inventoryConfettiSound;
		public ControlNode _inventorySuitcaseClosing;
		public ControlNode _containerPromoted;
		public ControlNode _inventoryHoder;
		public ButtonNode _closeBtn;
		public ButtonNode _infoBtn;
		public ControlNode _confetti;
		public BitmapTextNode _promotedTxt;
		public ContainerNode _itemHolderRegular;
		public ContainerNode _confetti_L;
		public ContainerNode _confetti_R;

		#endregion public_component data members

		#region public_properties

		/// <summary>
		/// Returns the itemHolderRegular node found under inventoryHoder; it stays null until
		/// InitializeComponents has run.
		/// </summary>
		public ContainerNode ItemsHolder => _itemHolderRegular;

		public event Action ItemsHolderReady = delegate { };
		#endregion public_properties

		#region custom_public_methods

		public AuctionsInventoryPopup( ContainerNode                     node,
									   IHierarchicContentManager contentManager
								)
			: base( node, contentManager, 0 )
		{
		}

		public void SetAutoCloseInterval(int closeIntervalMs)
		{
			// The value goes into the base class's CloseIntervalMs, in milliseconds, and how it is
			// used there is up to the base class.
			CloseIntervalMs = closeIntervalMs;
		}

		#endregion custom_public_methods

		#region public_methods

		public void HideButtons()
		{
			// Both buttons are hidden, and only the info click handler is detached here.
			_closeBtn.Hidden = _infoBtn.Hidden = true;

			UnsubscribeFromButtons();
		}

		public void ShowConfetti()
		{
			Confetti_ActionConfetti();
			InventoryConfettiSound_Play();
		}

		public void ShowPromoted()
		{
			ContainerPromoted_ShowPromoted();
		}

		/// <summary>
		/// The screen sound is posted first, and then the task from the async "show" event is
		/// returned so the caller can await the show animation.
		/// </summary>
		public Task Show()
		{
			InventoryScreenSound_Play();
			return _auctionInventoryPopup.PostStateMachineEventAsync( "show" );
		}

		public override void OnShow()
		{
			base.OnShow();
			// The filter is added after the base show logic, and each call to OnShow adds one more
			// filter to the popup node.
			InitFilter();
		}

		public void InitButtons()
		{
			ProcessCloseButton( _closeBtn, AuctionsPopupResult.Close );
			// The info handler is attached once per call, and the info button raises nothing until
			// InitButtons has run.
			_infoBtn.Clicked += OnInfoClicked;
		}

		private void InitFilter()
		{
			// Passing ItemsHolderReady from inside the class hands over the delegate value it
			// holds at this moment, because delegates are immutable, so handlers subscribed after
			// InitFilter runs are not invoked by this filter.
			var filter = new EventFilterByEventName( "itemStartAppear", ItemsHolderReady );

			_auctionInventoryPopup.EventFilters.Add( filter );
		}

		private void OnInfoClicked()
		{
			InfoButtonClicked();
		}
		#endregion public_methods

		#region protected_methods

		protected override Task RunCloseAnimation()
		{
			// The info handler is detached before the animations start, so clicks during the hide
			// no longer raise InfoButtonClicked.
			UnsubscribeFromButtons();
			// ThenAsync starts the popup "hide" event only after the promoted-banner task has
			// finished.
			return TryHidePromoted()
				.ThenAsync( () => _auctionInventoryPopup.PostStateMachineEventAsync( "hide" ) );
		}

		private Task TryHidePromoted()
		{
			// hidePromoted is posted only while the container is in "idlePromoted"; in any other
			// state a completed task is returned, so the popup hide starts at once.
			return !_containerPromoted.IsInState( "idlePromoted" )
				? TaskUtils.CompletedTask
				: _containerPromoted.PostStateMachineEventAsync( "hidePromoted" );
		}

		private void UnsubscribeFromButtons()
		{
			// This is called from HideButtons, RunCloseAnimation and Dispose, so it can run more
			// than once for the same popup.
			_infoBtn.Clicked       -= OnInfoClicked;
		}

		protected override void Dispose( bool disposing )
		{
			// Base disposal runs first, and the info handler is detached afterwards, only on
			// explicit disposal.
			base.Dispose( disposing );
			if ( disposing )
			{
				UnsubscribeFromButtons();
			}
		}

		#endregion protected_methods

		#region public_state_machines

		//StateMachine:auctionInventoryPopup
		public void AuctionInventoryPopup_Default() => _auctionInventoryPopup.PostStateMachineEvent( "default" );

		/// <summary>
		/// Show() posts the same "show" event through the async variant so it can return a task,
		/// while these helpers post and return nothing.
		/// </summary>
		public void AuctionInventoryPopup_Show() => _auctionInventoryPopup.PostStateMachineEvent( "show" );

		public void AuctionInventoryPopup_Idle() => _auctionInventoryPopup.PostStateMachineEvent( "idle" );

		public void AuctionInventoryPopup_Hide() => _auctionInventoryPopup.PostStateMachineEvent( "hide" );

		//StateMachine:containerPromoted
		public void ContainerPromoted_EmptyPromoted() => _containerPromoted.PostStateMachineEvent( "emptyPromoted" );

		public void ContainerPromoted_ShowPromoted() => _containerPromoted.PostStateMachineEvent( "showPromoted" );

		public void ContainerPromoted_IdlePromoted() => _containerPromoted.PostStateMachineEvent( "idlePromoted" );

		public void ContainerPromoted_HidePromoted() => _containerPromoted.PostStateMachineEvent( "hidePromoted" );

		//StateMachine:closeBtn
		public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent( "noSoundHover" );

		public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent( "yesSoundHover" );

		public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent( "up" );

		//StateMachine:infoBtn
		public void InfoBtn_NoSoundHover() => _infoBtn.PostStateMachineEvent( "noSoundHover" );

		public void InfoBtn_YesSoundHover() => _infoBtn.PostStateMachineEvent( "yesSoundHover" );

		public void InfoBtn_Up() => _infoBtn.PostStateMachineEvent( "up" );

		//StateMachine:confetti
		public void Confetti_DefaultConfetti() => _confetti.PostStateMachineEvent( "defaultConfetti" );

		public void Confetti_ActionConfetti() => _confetti.PostStateMachineEvent( "actionConfetti" );

		//StateMachine:inventoryScreenSound
		public void InventoryScreenSound_Off() => _inventoryScreenSound.PostStateMachineEvent( "off" );

		public void InventoryScreenSound_Play() => _inventoryScreenSound.PostStateMachineEvent( "play" );

		//StateMachine:inventoryConfettiSound
		public void InventoryConfettiSound_Off() => _inventoryConfettiSound.PostStateMachineEvent( "off" );

		public void InventoryConfettiSound_Play() => _inventoryConfettiSound.PostStateMachineEvent( "play" );

		//StateMachine:inventorySuitcaseClosing
		public void InventorySuitcaseClosing_Off() => _inventorySuitcaseClosing.PostStateMachineEvent( "off" );

		public void InventorySuitcaseClosing_Play() => _inventorySuitcaseClosing.PostStateMachineEvent( "play" );

		#endregion public_state_machines

		#region private_methods

		/// <summary>
		/// Children are searched under parents found earlier: containerPromoted, buttons and
		/// confetti under auctionInventoryPopup, itemHolderRegular under inventoryHoder, and the
		/// confetti sides under confetti. base.InitializeComponents runs after every field is
		/// assigned.
		/// </summary>
		protected override void InitializeComponents()
		{
			_auctionInventoryPopup = _sceneObject.FindById<ControlNode>( "auctionInventoryPopup" );
			_inventoryScreenSound = _sceneObject.FindById<ControlNode>( "inventoryScreenSound" );
			_inventoryConfettiSound = _sceneObject.FindById<ControlNode>( "inventoryConfettiSound" );
			_inventorySuitcaseClosing = _sceneObject.FindById<ControlNode>( "inventorySuitcaseClosing" );
			_containerPromoted = _auctionInventoryPopup.FindById<ControlNode>( "containerPromoted" );
			_inventoryHoder = _auctionInventoryPopup.FindById<ControlNode>( "inventoryHoder" );
			_closeBtn = _auctionInventoryPopup.FindById<ButtonNode>( "closeBtn" );
			_infoBtn = _auctionInventoryPopup.FindById<ButtonNode>( "infoBtn" );
			_confetti = _auctionInventoryPopup.FindById<ControlNode>( "confetti" );
			_promotedTxt = _containerPromoted.FindById<BitmapTextNode>( "promotedTxt" );
			_itemHolderRegular = _inventoryHoder.FindById<ContainerNode>( "itemHolderRegular" );
			_confetti_L = _confetti.FindById<ContainerNode>( "confetti_L" );
			_confetti_R = _confetti.FindById<ContainerNode>( "confetti_R" );
			
			base.InitializeComponents();
		}

		#endregion private_methods
	}
}
