/*
 * Hosts the card history popup by looking up its scene nodes, placing a web-loaded background
 * image in the background holder and passing both the back and close buttons to the same close
 * handling. As the table and slider container, it gives the PlaceItem widget as the root for rows
 * and the scroll bar container as the slider node. Its button methods forward hover and release
 * events to each button's state machine.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Popup.View
{
	using Monosyne.Content;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;

	using SF.Common;
	using SF.Common.Network;
	using SF.Common.UI;
	using SF.Common.UI.Controls.V3;

	using BRITEVEX.SlotoCardsV2.Album.Common.View.TableView;
	using BRITEVEX.Viper.Extensions;

	[SceneResource(
		"SlotoCardsVer2/AlbumMenu/History/sceneHistory@.object",
		ScreenConstructor.FourToThree)]
	public class CardsHistoryPopupView : PopupV3<Monosyne.Unit>, ICardsHistoryPopupView, ICardsTableViewContainer, ICardsSliderContainer
	{
		public ControlNode _backgroundHolder;
		public ButtonNode _backBtn;
		public ButtonNode _closeBtn;

		public ControlNode _historyHolder;
		public ControlNode _scrollBarContainer;
		public BitmapTextNode _historyLine2Txt;

		private readonly WebImageNode _bgNode;

		public CardsHistoryPopupView(
			ContainerNode node,
			IHierarchicContentManager contentManager,
			WebImageLoader webImageLoader)
			: base(node, contentManager)
		{
			// Uses _backgroundHolder, which must be set by the time the base constructor returns;
			// SetBackgroundUrl later only changes this node's Url.
			this._bgNode = new WebImageNode(this.Game, webImageLoader, true);
			this._backgroundHolder.AddChild(this._bgNode);

			// Both buttons go to the same handler, so back and close behave alike.
			HandleCloseButton(this._closeBtn);
			HandleCloseButton(this._backBtn);
		}

		/// <summary>
		/// The row anchor is found inside the history holder rather than at the scene root, and is
		/// exposed as RootNode.
		/// </summary>
		public WidgetNode _placeItem;

		public ContainerNode RootNode => this._placeItem;

		public ContainerNode SliderNode => this._scrollBarContainer;

		public IContentManager RootContentManager => this.ContentManager;

		public void SetBackgroundUrl(string url) => this._bgNode.Url = url;

		/// <summary>
		/// On managed disposal the popup detaches itself from its parent before the base disposal
		/// runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DetachFromParent();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Each of these methods posts one named event to the matching button's state machine.
		/// </summary>
		public void BackBtn_NoSoundHover()
		{
			this._backBtn.PostStateMachineEvent("noSoundHover");
		}

		public void BackBtn_YesSoundHover()
		{
			this._backBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void BackBtn_Up()
		{
			this._backBtn.PostStateMachineEvent("up");
		}

		public void CloseBtn_NoSoundHover()
		{
			this._closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover()
		{
			this._closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up()
		{
			this._closeBtn.PostStateMachineEvent("up");
		}

		protected override void InitializeComponents()
		{
			this._backgroundHolder = this._sceneObject.FindById<ControlNode>("BackgroundHolder");
			this._backBtn = this._sceneObject.FindById<ButtonNode>("BackBtn");
			this._closeBtn = this._sceneObject.FindById<ButtonNode>("CloseBtn");
			this._historyHolder = this._sceneObject.FindById<ControlNode>("HistoryHolder");
			this._scrollBarContainer = this._sceneObject.FindById<ControlNode>("ScrollBarContainer");
			this._historyLine2Txt = this._sceneObject.FindById<BitmapTextNode>("historyLine2Txt");

			this._placeItem = this._historyHolder.FindById<WidgetNode>("PlaceItem");
			base.InitializeComponents();
		}
	}
}
