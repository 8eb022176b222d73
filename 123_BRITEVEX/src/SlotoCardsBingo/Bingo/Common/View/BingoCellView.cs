/*
 * Hosts one bingo cell in a scroll list. It holds an external card view inside its holder node and
 * plays cell animations by posting state-machine events to the star and card-condition nodes. The
 * constructor subscribes to the zoom button and to the enter actions of the three zoom states, so
 * a click raises Clicked and the end of any zoom animation raises ZoomOut. Dispose undoes those
 * subscriptions, detaches the card view and raises OnDestroy. SetState returns a pending task only
 * for the animated states.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsV2.API.Card;
using Core.Utils;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
	[MultiSceneResource(SceneVersion.First, "SlotoCardsBingo/MainGame/sceneCardHolder5.object", "SlotoCardsBingo/MainGame/sceneCardHolder4.object", "SlotoCardsBingo/MainGame/sceneCardHolder3.object")]
	[SceneResource("SlotoCardsBingo/MainGame/sceneCardHolder5.object", version: SceneVersion.First, constructor: ScreenConstructor.SpriteFactory)]
	public class BingoCellView : ScrollItemNode, IBingoCellView
	{
		public ControlNode _itemSmallSlotoCard;
		public ControlNode _cardConditions; 
		public ControlNode _starAnim;
		public ButtonNode _zoomBtn;
		public ContainerNode _cardWrapper;
		public ContainerNode _holder;
		public ControlNode _cardBingoStatus;

		private readonly AbstractIntervalAction _zoomCenterAction;
		private readonly AbstractIntervalAction _zoomTopAction;
		private readonly AbstractIntervalAction _zoomBottomAction;

		public IExternalCardView BingoCardView { get; private set; }

		public BingoCellView(AbstractNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			// Relies on InitializeComponents having already found _cardConditions, and on its
			// state machine having zoomCenter, zoomTop and zoomBottom states.
			_zoomCenterAction = _cardConditions.StateMachine.FindStateById("zoomCenter").EnterAction;
			_zoomTopAction = _cardConditions.StateMachine.FindStateById("zoomTop").EnterAction;
			_zoomBottomAction = _cardConditions.StateMachine.FindStateById("zoomBottom").EnterAction;
			Subscribe();
		}

		public override Size ItemSize => base._sceneObject.BoundingRect.Size();
		public BingoCardViewData Data { get; private set; }
		public int DrawOrder
		{
			// Views[0] stands in for the whole cell, so this needs at least one view and reorders
			// only that first one.
			get => Views[0].DrawOrder;
			set => Views[0].DrawOrder = value;
		}

		/// <summary>
		/// Each event starts with a no-op handler, so it can be raised without a null check when
		/// nobody has subscribed.
		/// </summary>
		public event Action<IBingoCellView, BingoCardViewData> OnDataChanged = (a, b) => { };
		public event Action<IBingoCellView> OnDestroy = a => { };
		public event Action<IBingoCellView> Clicked = a => { };
		public event Action<IBingoCellView> ZoomOut = a => { };

		public void SetCardView(IExternalCardView bingoCardView)
		{
			BingoCardView = bingoCardView;
			// The card's root node becomes a child of _holder, and Dispose later removes all of
			// _holder's children.
			_holder.AddChild(BingoCardView.RootNode);			//AddAndRelease кривой. Не проверяется безопасность удаления и добавления ноды
		}

		public void SetData(BingoCardViewData data, int tag)
		{
			Data = data;
			// Data is already updated when OnDataChanged runs, so handlers that read Data see the
			// new value.
			OnDataChanged(this, data);
		}

		public override void Dispose()
		{
			// Unsubscribing first stops zoom Done callbacks from raising ZoomOut during teardown;
			// OnDestroy fires before base.Dispose runs.
			Unsubscribe();

			if (BingoCardView != null)
			{
				// Children are removed with ComponentRemoveMode.Release rather than Dispose, and
				// BingoCardView is cleared so a second Dispose skips this block.
				_holder.RemoveAllChildren(ComponentRemoveMode.Release);
				BingoCardView = null;
			}

			OnDestroy(this);
			base.Dispose();
		}

		#region State

		/// <summary>
		/// Pending, Completed and any unlisted state post one star event and return a completed
		/// task. Daubing, Streak and FullStreak post async events to both _starAnim and
		/// _cardConditions, and the returned task finishes when both do. FullStreak shares
		/// "cardStreak" with Streak and differs only in the star event.
		/// </summary>
		public Task SetState(BingoCellViewState viewState)
		{
			switch (viewState)
			{
				case BingoCellViewState.Pending:
					StarAnim_Off();
					break;
				case BingoCellViewState.Completed:
					StarAnim_Static();
					break;
				case BingoCellViewState.Daubing:
					var task5 = _starAnim.PostStateMachineEventAsync("daubbin");
					var task4 = _cardConditions.PostStateMachineEventAsync("cardDaubbin");
					return Task.WhenAll(task5, task4);
				case BingoCellViewState.Streak:
					var task3 = _starAnim.PostStateMachineEventAsync("streak");
					var task2 = _cardConditions.PostStateMachineEventAsync("cardStreak");
					return Task.WhenAll(task3, task2);
				case BingoCellViewState.FullStreak:
					var task11 = _starAnim.PostStateMachineEventAsync("totalStreak");
					var task12 = _cardConditions.PostStateMachineEventAsync("cardStreak");
					return Task.WhenAll(task11, task12);
				default:
					StarAnim_Off();
					break;
			}

			return TaskUtils.CompletedTask;
		}

		public void HighLightOn()
		{
			CardBingoStatus_HighLightOn();
		}

		public void Zoom(BingoCardZoomType bingoCardZoomType)
		{
			// Any value other than Top, Center or Bottom falls back to the centre zoom.
			switch (bingoCardZoomType) {
				case BingoCardZoomType.Top: 
					CardConditions_ZoomTop(); 
					break;
				case BingoCardZoomType.Center: 
					CardConditions_ZoomCenter(); 
					break;
				case BingoCardZoomType.Bottom: 
					CardConditions_ZoomBottom(); 
					break;
				default:
					CardConditions_ZoomCenter();
					break;
			}
		}

		public void HideStarView(bool hide)
		{
			_starAnim.Hidden = hide;
		}
		#endregion

		#region events
		private void ZoomBtnOnClicked()
		{
			Clicked(this);
		}

		/// <summary>
		/// Hooked to the Done event of all three zoom enter actions, so ZoomOut fires each time any
		/// zoom animation finishes.
		/// </summary>
		private void DoneZoom()
		{
			ZoomOut(this);
		}
		#endregion

		private void Subscribe()
		{
			_zoomBtn.Clicked += ZoomBtnOnClicked;
			_zoomCenterAction.Done += DoneZoom;
			_zoomTopAction.Done += DoneZoom;
			_zoomBottomAction.Done += DoneZoom;
		}

		private void Unsubscribe()
		{
			// Must mirror Subscribe handler for handler so that nothing stays attached after
			// Dispose.
			_zoomBtn.Clicked -= ZoomBtnOnClicked;
			_zoomCenterAction.Done -= DoneZoom;
			_zoomTopAction.Done -= DoneZoom;
			_zoomBottomAction.Done -= DoneZoom;
		}

		#region Scene methods
		public void CardConditions_CardStatic()
		{
			_cardConditions.PostStateMachineEvent("cardStatic");
		}

		public void CardConditions_CardDaubbin()
		{
			_cardConditions.PostStateMachineEvent("cardDaubbin");
		}

		public void CardConditions_CardStreak()
		{
			_cardConditions.PostStateMachineEvent("cardStreak");
		}

		public void CardConditions_ZoomCenter()
		{
			_cardConditions.PostStateMachineEvent("zoomCenter");
		}

		public void CardConditions_ZoomTop()
		{
			_cardConditions.PostStateMachineEvent("zoomTop");
		}

		public void CardConditions_ZoomBottom()
		{
			_cardConditions.PostStateMachineEvent("zoomBottom");
		}

		public void ZoomBtn_Up()
		{
			_zoomBtn.PostStateMachineEvent("up");
		}

		#region StarAnim

		public void CardBingoStatus_Default()
		{
			_cardBingoStatus.PostStateMachineEvent("default");
		}

		public void CardBingoStatus_HighLightOn()
		{
			_cardBingoStatus.PostStateMachineEvent("highLightOn");
		}

		public void StarAnim_Off()
		{
			_starAnim.PostStateMachineEvent("off");
		}

		public void StarAnim_Daubbin()
		{
			_starAnim.PostStateMachineEvent("daubbin");
		}

		public void StarAnim_Static()
		{
			_starAnim.PostStateMachineEvent("static");
		}

		public void StarAnim_Streak()
		{
			_starAnim.PostStateMachineEvent("streak");
		}

		public void StarAnim_TotalStreak()
		{
			_starAnim.PostStateMachineEvent("totalStreak");
		}
		#endregion

		/// <summary>
		/// Lookups are nested: _cardConditions and _starAnim are searched inside
		/// _itemSmallSlotoCard, the button, wrapper and holder inside _cardConditions, and
		/// _cardBingoStatus inside _cardWrapper, so this order must be kept.
		/// </summary>
		protected override void InitializeComponents()
		{
			_itemSmallSlotoCard = _sceneObject.FindById<ControlNode>("itemSmallSlotoCard");
			_cardConditions = _itemSmallSlotoCard.FindById<ControlNode>("cardConditions");
			_starAnim = _itemSmallSlotoCard.FindById<ControlNode>("starAnim");
			_zoomBtn = _cardConditions.FindById<ButtonNode>("zoomBtn");
			_cardWrapper = _cardConditions.FindById<ContainerNode>("cardWrapper");
			_holder = _cardConditions.FindById<ContainerNode>("holder");
			_cardBingoStatus = _cardWrapper.FindById<ControlNode>("cardBingoStatus");
			base.InitializeComponents();
		}
		#endregion
	}
}
