/*
 * Main news-feed popup. It exposes three containers, for the title buttons, the content and the
 * background, each of which receives a scroll node from outside. It also exposes their bounds, so
 * each scroll can be sized before it is added. Closing is wired in the constructor: the close
 * button is handed to the base popup, and the Closed event is forwarded as PopupClosing. The
 * welcome text is written straight to its renderer, and that renderer's glyph map is exposed.
 * Disposing is raised only on a managed dispose.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Glyph;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Loader;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.NewsFeed.Presenter.Contract;

namespace BRITEVEX.NewsFeed.View
{
    /// <summary>
    /// Every id used in InitializeComponents must exist in this scene resource.
    /// </summary>
    [SceneResource("NewsFeed/sceneNewsFeed@.object")]
    public class NewsFeedPopup
        : PopupV3<Unit>,
            INewsFeedContentScrollView,
            INewsFeedTitleScrollView,
            INewsFeedBackgroundView,
            INewsFeedWelcomeBackView
    {
        public ControlNode _newsFeed;
        public ContainerNode _dynamicBgContainer;
        public ContainerNode _txtWelcomeBack_loc;
        public ContainerNode _txt_today_spin_loc;
        public ContainerNode _txt_what_loc;
        public RasterizerNode _btnsContainer;
        public ContainerNode _newsContainer;
        public ButtonNode _btnClose;
        public ContainerNode _containerAnimation;
        public MultilineBitmapTextNode _txtWelcomeBack;
        public BitmapTextNode _txt_today_spin;
        public BitmapTextNode _txt_what;

        /// <summary>
        /// Empty default handlers let these events be raised without a null check.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action PopupClosing = () => { };

        public NewsFeedPopup(ContainerNode node, IHierarchicContentManager contentManager, IDynamicFontBuilder fontBuilder)
            : base(node, contentManager)
        {
            HandleCloseButton(_btnClose);
            // Forwards Closed as PopupClosing and drops its argument.
            Closed += r => PopupClosing();
            // Needs _txtWelcomeBack already found, so InitializeComponents must run before this
            // body.
            fontBuilder.Build(_txtWelcomeBack, DynamicFontType.NewsFeed);
        }

        public Game GetGame { get { return Game; } }

        /// <summary>
        /// Bounds of the node that AddContentScroll fills.
        /// </summary>
        public Rectangle ContentScrollSize
        {
            get { return this._newsContainer.BoundingRect; }
        }

        /// <summary>
        /// Bounds of the node that AddTitleScroll fills.
        /// </summary>
        public Rectangle TitleScrollSize
        {
            get { return this._btnsContainer.BoundingRect; }
        }

        public Rectangle BackgroundScrollSize
        {
            // Bounds of the node that AddBackgroundScroll fills.
            get { return this._dynamicBgContainer.BoundingRect; }
        }

        public ContainerNode CoinAnimationContainer
        {
            get { return this._containerAnimation; }
        }

        public AbstractGlyphMap WelcomeTextGlyphsMap
        {
            get { return _txtWelcomeBack.TextRenderer.GlyphMap; }
        }

        /// <summary>
        /// Each Add method only appends, so calling one twice adds a second child.
        /// </summary>
        public void AddTitleScroll(AbstractNode scroll)
        {
            _btnsContainer.AddChild(scroll);
        }

        public void AddContentScroll(AbstractNode scroll)
        {
            _newsContainer.AddChild(scroll);
        }

        public void AddBackgroundScroll(AbstractNode scroll)
        {
            _dynamicBgContainer.AddChild(scroll);
        }

        public void SetWelcomeText(string text)
        {
            // Written straight to the renderer on every call, with no check for unchanged text.
            _txtWelcomeBack.TextRenderer.Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing is raised only when disposing is true, and before base cleanup.
            if (disposing)
                Disposing();

            base.Dispose(disposing);
        }

        #region Generated Node Accessory

        // Node: widget
        // Path: NewsFeed
        // Type: ControlNode

        public void NewsFeed_ShowNews()
        {
            // State names must match those defined for the NewsFeed node in the scene file.
            _newsFeed.PostStateMachineEvent("showNews");
        }

        public void NewsFeed_EmptyNews()
        {
            _newsFeed.PostStateMachineEvent("emptyNews");
        }

        // Node: widget
        // Path: NewsFeed/btnClose
        // Type: ButtonNode

        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        // Node: widget
        // Path: NewsFeed/dynamicBgContainer
        // Type: ContainerNode

        // Node: mock
        // Path: NewsFeed/txtWelcomeBack_loc/txtWelcomeBack
        // Type: MultilineBitmapTextNode

        // Node: widget
        // Path: NewsFeed/txt_today_spin_loc/txt_today_spin
        // Type: BitmapTextNode

        // Node: widget
        // Path: NewsFeed/txt_what_loc/txt_what
        // Type: BitmapTextNode

        // Node: container
        // Path: NewsFeed/btnsContainer
        // Type: RasterizerNode

        // Node: mock
        // Path: NewsFeed/newsContainer
        // Type: ContainerNode

        // Node: container
        // Path: NewsFeed/containerAnimation
        // Type: ContainerNode

        protected override void InitializeComponents()
        {
            // Lookups are nested under NewsFeed, and the three text nodes are found through their
            // _loc wrapper nodes, so parents must be assigned first.
            _newsFeed = _sceneObject.FindById<ControlNode>("NewsFeed");
            _dynamicBgContainer = _newsFeed.FindById<ContainerNode>("dynamicBgContainer");
            _txtWelcomeBack_loc = _newsFeed.FindById<ContainerNode>("txtWelcomeBack_loc");
            _txt_today_spin_loc = _newsFeed.FindById<ContainerNode>("txt_today_spin_loc");
            _txt_what_loc = _newsFeed.FindById<ContainerNode>("txt_what_loc");
            _btnsContainer = _newsFeed.FindById<RasterizerNode>("btnsContainer");
            _newsContainer = _newsFeed.FindById<ContainerNode>("newsContainer");
            _btnClose = _newsFeed.FindById<ButtonNode>("btnClose");
            _containerAnimation = _newsFeed.FindById<ContainerNode>("containerAnimation");
            _txtWelcomeBack = _txtWelcomeBack_loc.FindById<MultilineBitmapTextNode>("txtWelcomeBack");
            _txt_today_spin = _txt_today_spin_loc.FindById<BitmapTextNode>("txt_today_spin");
            _txt_what = _txt_what_loc.FindById<BitmapTextNode>("txt_what");

            base.InitializeComponents();
        }

        #endregion
    }
}
