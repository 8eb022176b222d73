/*
 * Album-set popup view. It binds scene nodes by id, creates the header and a skin-specific cards
 * view inside the page content, and hosts a web-loaded background image. It exposes its parts to
 * presenters through its interfaces and is itself the background view. The button handlers post
 * named state-machine events to the arrow and back buttons. Background loads are awaited through a
 * TaskCompletionSource that the image's Loaded event completes.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView
{
    [SceneResource(@"SlotoCardsVer2/Album/Set/sceneSCAlbumSet@.object", ScreenConstructor.Descendant, SceneVersion.Version1)]
    public class AlbumSetView : PopupV3<Unit>, IAlbumSetView, IAlbumSetBgView
    {
        readonly AlbumSetHeaderView _headerView;
        readonly IUIFactory _uiFactory;
        readonly WebImageNode _backgroundImage;
        /// <summary>
        /// The pending background-load task. It stays null until the first SetBackgroung call and
        /// is completed only by the Loaded handler.
        /// </summary>
        TaskCompletionSource<Unit> _backgroundTcs;

        readonly IAlbumSetCardsView _cardsView;
        readonly SingleIndicationContainer _indicationContainer;
		/// <summary>
		/// The constructor body reads several of these fields, so InitializeComponents must have
		/// assigned them before that body runs.
		/// </summary>
		public ContainerNode _setDialog;
		public ContainerNode _shinyActivationIconHolder;
		public ContainerNode _backgroundHolder;
		public ContainerNode _pageContent;
		public ButtonNode _arrowBtnBackSet;
		public ButtonNode _arrowBtnNextSet;
		public ButtonNode _backBtn;

        public AlbumSetView(
            ContainerNode rootNode, 
            IHierarchicContentManager contentManager,
            IUIFactory uiFactory,
            WebImageLoader webImageLoader,
            IAlbumSkin skin)
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
            HandleCloseButton(_backBtn);
            _headerView = uiFactory.CreateAndInitialize<AlbumSetHeaderView>();
            // The cards view is built after the header view because InitCardsView attaches
            // _headerView to it.
            _cardsView = InitCardsView(skin.AlbumSetSkin);
            _backgroundImage = new WebImageNode(Game, webImageLoader, true);
            _backgroundImage.SuppressEarlyClean = true;
            // TrySetResult with ?. means a load that finishes when no task exists, or when the
            // task is already complete, has no effect.
            _backgroundImage.Loaded += b => _backgroundTcs?.TrySetResult(Unit.Nothing);
            _backgroundHolder.AddChild(_backgroundImage);

            _indicationContainer = new SingleIndicationContainer(_shinyActivationIconHolder, uiFactory);
        }
        public IIndicationsContainer ShinyWandIndicationContainer => _indicationContainer;

        public ButtonNode PrevButton => _arrowBtnBackSet;
        public ButtonNode NextButton => _arrowBtnNextSet;

        public IAlbumSetCardsView CardsView => _cardsView;
        public IAlbumSetHeaderView HeaderView => _headerView;
        /// <summary>
        /// The header view serves as both the header view and the rewards view.
        /// </summary>
        public IAlbumSetRewardsView RewardsView => _headerView;
        public IAlbumSetBgView BackgroundView => this;

        protected override void Dispose(bool disposing)
        {
            // The view detaches from its parent only on explicit disposal, before the base class
            // disposes.
            if (disposing)
                this.DetachFromParent();
            base.Dispose(disposing);
        }
        IAlbumSetCardsView InitCardsView(AlbumSetSkinType albumSetSkinType)
        {
            // Only Worldwide selects the worldwide cards view; every other skin type falls back to
            // the shiny cards view. Both are added to the page content and given the header.
            if (albumSetSkinType == AlbumSetSkinType.Worldwide)
            {
                var cardsView = _uiFactory.CreateAndInitialize<View.CardsView.WorldwideAlbumSetCardsView>();
                _pageContent.AddChild(cardsView);
                cardsView.SetHeader(_headerView);
                return cardsView;
            }
            else
            {
                var cardsView = _uiFactory.CreateAndInitialize<View.CardsView.ShinyAlbumSetCardsView>();
                _pageContent.AddChild(cardsView);
                cardsView.SetHeader(_headerView);
                return cardsView;
            }
        }

        /// <summary>
        /// Each handler forwards one named event ("noSoundHover", "yesSoundHover" or "up") to its
        /// button's state machine.
        /// </summary>
        public void ArrowBtnBackSet_NoSoundHover()
        {
            _arrowBtnBackSet.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowBtnBackSet_YesSoundHover()
        {
            _arrowBtnBackSet.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowBtnBackSet_Up()
        {
            _arrowBtnBackSet.PostStateMachineEvent("up");
        }

        public void ArrowBtnNextSet_NoSoundHover()
        {
            _arrowBtnNextSet.PostStateMachineEvent("noSoundHover");
        }

        public void ArrowBtnNextSet_YesSoundHover()
        {
            _arrowBtnNextSet.PostStateMachineEvent("yesSoundHover");
        }

        public void ArrowBtnNextSet_Up()
        {
            _arrowBtnNextSet.PostStateMachineEvent("up");
        }

        public void BackBtn_NoSoundHover()
        {
            _backBtn.PostStateMachineEvent("noSoundHover");
        }

        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
			// _setDialog must be found first because the later lookups search inside it. The base
			// initialization runs only after all fields are bound.
			_setDialog = _sceneObject.FindById<ContainerNode>("SetDialog");
			_shinyActivationIconHolder = _sceneObject.FindById<ContainerNode>("shinyActivationIconHolder");
			_backgroundHolder = _setDialog.FindById<ContainerNode>("BackgroundHolder");
			_pageContent = _setDialog.FindById<ContainerNode>("PageContent");
			_arrowBtnBackSet = _setDialog.FindById<ButtonNode>("ArrowBtnBackSet");
			_arrowBtnNextSet = _setDialog.FindById<ButtonNode>("ArrowBtnNextSet");
			_backBtn = _setDialog.FindById<ButtonNode>("BackBtn");
            base.InitializeComponents();
        }

        public Task<Unit> SetBackgroung(string url)
        {
            // A single Loaded handler completes the pending task; a call made while a load is still
            // pending shares that task, so both complete on the next load.
            if (_backgroundTcs == null || _backgroundTcs.Task.IsCompleted)
                _backgroundTcs = new TaskCompletionSource<Unit>();
            // The local copy keeps this call's returned task fixed even if a later call replaces
            // the field.
            var tcs = _backgroundTcs;
            _backgroundImage.Url =  url;

            return tcs.Task;
        }
    }
}
