/*
 * Scrollable popup that lists card sets one per table row, with an add-to-album button, a close
 * button, a show-only-missing checkbox and an expiration timer. The constructor builds the table,
 * whose rows come from a factory. The factory records each row and forwards that row's card clicks
 * through CardClicked. SetData wraps the sets in a list model, initializes the table and attaches
 * a scroll slider. Row-wide calls such as ShowOnlyMissingCards and DeselectAll go to every row
 * created so far. The button and checkbox events subscribe straight to scene controls that
 * InitializeComponents finds by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContentSystem;
using ContentSystem.Resources.Scenes;
using ContentSystem.Scenes;
using FarApi.Clans.Contract;
using FarApi.Common.Contract;
using FarApi.SlotoCards_Ver2.Contracts;
using Monosyne;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Popups.Chests.Common.View;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using Monosyne.Content;
using SF.Common.Navigation;
using SF.Common.UI.Controls;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View
{
	[SceneResource("SlotoCardsVer2/WildCard/sceneWildCardPopup@.object", ScreenConstructor.PortraitOnly, SceneVersion.Ver2)]
	public partial class WildCardPopupView : PopupV3<Unit>, IWildCardPopupView, IContentViewWithResult<Unit, AbstractNode>, ITimerView
	{
		private readonly IUIFactory _uiFactory;
		/// <summary>
		/// Every row view the factory has created, so that ShowOnlyMissingCards, DeselectAll and
		/// Dispose reach each of them.
		/// </summary>
		private readonly List<WildCardSetItemView> _setItems;
		private TableNode _tableNode;

		public WildCardPopupView(ContainerNode node, IHierarchicContentManager contentManager, IUIFactory uiFactory) : base(node, contentManager)
		{
			_uiFactory = uiFactory;

			_setItems = new List<WildCardSetItemView>();

			// The add button starts disabled until SetAddingEnabled(true) is called. This needs
			// the control fields to be filled by InitializeComponents before this point.
			SetAddingEnabled(false);

			InitializeTable();
		}

		/// <summary>
		/// Subscriptions go straight to the scene button, so handlers attach to the control itself
		/// and not to a field of this view.
		/// </summary>
		public event Action CloseClicked
		{
			add { _closeBtn.Clicked += value; }
			remove { _closeBtn.Clicked -= value; }
		}

		public event Action AddToMyAlbumClicked
		{
			add { _addToMyAlbumBtn.Clicked += value; }
			remove { _addToMyAlbumBtn.Clicked -= value; }
		}

		/// <summary>
		/// Starts with an empty handler so it can be raised without a null check. Rows feed it
		/// through OnCardClicked.
		/// </summary>
		public event Action<IWildCardItemView> CardClicked = _ => { };

		public event Action ShowOnlyMissingCardsClicked
		{
			add { _showOnlyMissingCardsCkx.Clicked += value; }
			remove { _showOnlyMissingCardsCkx.Clicked -= value; }
		}

		public void SetData(WildCardsViewData viewData)
		{
			// ToArray takes a snapshot of the sets, so later changes to the source list do not
			// reach the table.
			var viewModel = new WrappedListModel<WildCardSetViewData>(
				viewData.SetsViewData.ToArray(),
				1);

			// The model is assigned before Initialize so that the table builds its rows from these
			// sets.
			_tableNode.DataModel = viewModel;
			_tableNode.Initialize();

			// The slider is created after the table is initialized, so it is bound to the filled
			// table.
			AddSliderToTable();
		}

		public void SetAddingEnabled(bool enabled)
		{
			_addToMyAlbumBtn.Disabled = !enabled;
		}

		public void ShowOnlyMissingCards(bool showOnlyMissingCards)
		{
			// Reaches only the rows that exist at this moment. A row the factory creates later is
			// not told about the current setting here.
			_setItems.Each(s => s.ShowOnlyMissingCards(showOnlyMissingCards));
		}

		public void ShowTimer()
		{
			// The timer text and its container are switched together, so both must be visible for
			// the countdown to show.
			_timerTxt.Hidden = false;
			_timeToExpire.Hidden = false;
		}

		public void HideTimer()
		{
			_timerTxt.Hidden = true;
			_timeToExpire.Hidden = true;
		}

		public void DeselectAll()
		{
			_setItems.Each(view => view.DeselectAll());
		}

		public void SetTimer(string timerString)
		{
			// Only writes the text. Whether it is visible is decided separately by ShowTimer and
			// HideTimer.
			_timerTxt.TextBlockRenderer.Text = timerString;
		}

		private void InitializeTable()
		{
			// Maps each set's data to a WildCardSetItemView, builds rows with
			// WildCardSetItemViewFactory and asks the binding to pre-cache rows.
			var dataViewBinding = new DataViewBindingEx();
			const int setCountInOneTableRow = 1;
			dataViewBinding.Bind<WildCardSetViewData, WildCardSetItemView>();
			dataViewBinding.RegisterViewFactory(WildCardSetItemViewFactory);
			dataViewBinding.PreCacheItem<WildCardSetItemView>(15);

			// The table takes the size of the placeholder's bounding rectangle, puts one set in
			// each row and is added under the placeholder.
			_tableNode = ModelViewUtils.CreateTableNode(
				_placeItem.Game,
				dataViewBinding,
				_placeItem.BoundingRect.Size(),
				setCountInOneTableRow);

			_placeItem.AddChild(_tableNode);
		}

		private WildCardSetItemView WildCardSetItemViewFactory()
		{
			// The row is recorded and its card clicks subscribed here, because this is the only
			// place where the popup learns about each row.
			var node = _uiFactory.CreateAndInitialize<WildCardSetItemView>();
			_setItems.Add(node);
			node.CardClicked += OnCardClicked;

			return node;
		}

		private void AddSliderToTable()
		{
			// The slider is sized to the scroll bar container and bound to the table node, so it
			// follows the table's scrolling.
			var slider = _uiFactory.CreateSliderForScroll<WildCardSliderContainer, WildCardSlider>(_tableNode, _scrollBarContainer.BoundingRect.Size(), ContentManager);
			slider.Initialize();
			_scrollBarContainer.AddChild(slider);
		}

		private void OnCardClicked(IWildCardItemView item)
		{
			CardClicked(item);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// On explicit disposal it unsubscribes from every recorded row before clearing the
				// list, so rows no longer call back into this popup. It then releases the table
				// and detaches from the parent. The base class is disposed in either case.
				_setItems.Each(s =>
					s.CardClicked -= OnCardClicked);
				_setItems.Clear();
				_tableNode?.Release();
				this.DetachFromParent();
			}

			base.Dispose(disposing);
		}
	}

	public partial class WildCardPopupView
	{
		/// <summary>
		/// Scene controls filled by InitializeComponents from ids in the scene resource.
		/// </summary>
		public ControlNode _setsScrollHolder;
		public ControlNode _scrollBarContainer;
		public BitmapTextNode _wildCardLine3Txt;
		public ButtonNode _addToMyAlbumBtn;
		public ButtonNode _closeBtn;
		public CheckBoxNode _showOnlyMissingCardsCkx;
		public ControlNode _timeToExpire;
		public BitmapTextNode _wildCardLine2Txt;
		public ControlNode _placeItem;
		public BitmapTextNode _wildCardLine5Txt;
		public MultilineBitmapTextNode _timerTxt;
		public BitmapTextNode _wildCardLine4Txt;

		/// <summary>
		/// These methods post named events to the state machine of a button or of the checkbox.
		/// </summary>
		public void AddToMyAlbumBtn_NoSoundHover()
		{
			_addToMyAlbumBtn.PostStateMachineEvent("noSoundHover");
		}
		public void AddToMyAlbumBtn_YesSoundHover()
		{
			_addToMyAlbumBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void AddToMyAlbumBtn_Up()
		{
			_addToMyAlbumBtn.PostStateMachineEvent("up");
		}
		public void AddToMyAlbumBtn_Disabled()
		{
			_addToMyAlbumBtn.PostStateMachineEvent("disabled");
		}

		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}
		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}
		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		public void ShowOnlyMissingCardsCkx_NoSoundHover()
		{
			_showOnlyMissingCardsCkx.PostStateMachineEvent("noSoundHover");
		}
		public void ShowOnlyMissingCardsCkx_YesSoundHover()
		{
			_showOnlyMissingCardsCkx.PostStateMachineEvent("yesSoundHover");
		}
		public void ShowOnlyMissingCardsCkx_Up()
		{
			_showOnlyMissingCardsCkx.PostStateMachineEvent("up");
		}

		/// <summary>
		/// Some controls are looked up under parents found earlier: placeItem under
		/// setsScrollHolder, wildCardLine5Txt under addToMyAlbumBtn, and timerTxt and
		/// wildCardLine4Txt under timeToExpire. Those parents must be assigned first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_setsScrollHolder = _sceneObject.FindById<ControlNode>("setsScrollHolder");
			_scrollBarContainer = _sceneObject.FindById<ControlNode>("scrollBarContainer");
			_wildCardLine3Txt = _sceneObject.FindById<BitmapTextNode>("wildCardLine3Txt");
			_addToMyAlbumBtn = _sceneObject.FindById<ButtonNode>("addToMyAlbumBtn");
			_closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
			_showOnlyMissingCardsCkx = _sceneObject.FindById<CheckBoxNode>("showOnlyMissingCardsCkx");
			_timeToExpire = _sceneObject.FindById<ControlNode>("timeToExpire");
			_wildCardLine2Txt = _sceneObject.FindById<BitmapTextNode>("wildCardLine2Txt");
			_placeItem = _setsScrollHolder.FindById<ControlNode>("placeItem");
			_wildCardLine5Txt = _addToMyAlbumBtn.FindById<BitmapTextNode>("wildCardLine5Txt");
			_timerTxt = _timeToExpire.FindById<MultilineBitmapTextNode>("timerTxt");
			_wildCardLine4Txt = _timeToExpire.FindById<BitmapTextNode>("wildCardLine4Txt");

			base.InitializeComponents();
		}
	}
}
