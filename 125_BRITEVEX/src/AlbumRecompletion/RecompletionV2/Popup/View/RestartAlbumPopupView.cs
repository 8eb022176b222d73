/*
 * Scene-backed popup view for restarting an album. Its body relies on the node fields already
 * being filled by InitializeComponents, because the constructor subscribes to the buttons and adds
 * four web image nodes under their placeholders. The state machines start with two covers and
 * default titles. The presenter's setters switch titles to their dynamic state, assign image URLs
 * or drop to a single cover. Button clicks are relayed as CloseClicked and GoToAlbumClicked.
 */
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Scene.Common;
using BRITEVEX.Viper.Extensions;
using System;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Popup.View
{
    [SceneResource("SlotoCardsVer2/Popups/RecompletionAnnouncement/sceneReCompletionAnnouncementPopup@.object", ScreenConstructor.Injected, SceneVersion.Version3)]
    public class RestartAlbumPopupView : PopupV3<Monosyne.Unit>, IRestartAlbumPopupView
    {
        /// <summary>
        /// Initialized with empty delegates so raising the events needs no null check when nobody
        /// is subscribed.
        /// </summary>
        public event Action CloseClicked = delegate { };
        public event Action GoToAlbumClicked = delegate { };

        private readonly WebImageNode _titleContentNode;
        private readonly WebImageNode _subTitleContentNode;
        private readonly WebImageNode _prevAlbumCoverNode;
        private readonly WebImageNode _nextAlbumCoverNode;

        public ControlNode _imageBackground;

        public ControlNode _albumAmount;

        public ControlNode _title_PopupStart;

        public ControlNode _title_PopupSecond;

        public Monosyne.Scene.V3.Widgets.ButtonNode _startCollectingBtn;

        public Monosyne.Scene.V3.Widgets.ButtonNode _closeBtn;

        public ContainerNode _dynamic_imagePlaceholder;

        public ContainerNode _albumTitlePage01;

        public ContainerNode _albumTitlePage02;

        public ContainerNode _dynamic_titleStartPlaceholder;

        public ContainerNode _dynamic_titleSecondPlaceholder;

        public Monosyne.Scene.V3.BitmapTextNode _line1Txt;

        /// <summary>
        /// The node fields must already be set when this body runs, because Subscribe and the
        /// AddChild calls dereference them.
        /// </summary>
        public RestartAlbumPopupView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, WebImageLoader loader)
            : base(node, contentManager)
        {
            Subscribe();

            // Each web image node uses the same loader and goes under its own placeholder: title,
            // subtitle, previous cover on page 01 and next cover on page 02.
            _titleContentNode = new WebImageNode(_sceneObject.Game, loader, true);
            _dynamic_titleStartPlaceholder.AddChild(_titleContentNode);

            _subTitleContentNode = new WebImageNode(_sceneObject.Game, loader, true);
            _dynamic_titleSecondPlaceholder.AddChild(_subTitleContentNode);

            _prevAlbumCoverNode = new WebImageNode(_sceneObject.Game, loader, true);
            _albumTitlePage01.AddChild(_prevAlbumCoverNode);

            _nextAlbumCoverNode = new WebImageNode(_sceneObject.Game, loader, true);
            _albumTitlePage02.AddChild(_nextAlbumCoverNode);

            // Initial state is two covers with default title and subtitle; the presenter later
            // switches to one cover or to dynamic titles as data arrives.
            AlbumAmount_TwoAlbums();
            
            Title_PopupStart_Default();
            Title_PopupSecond_Default();
        }

        /// <summary>
        /// The dynamic state is posted before the URL is assigned, and the subtitle setter keeps
        /// the same order.
        /// </summary>
        public void SetTitleContentUrl(string contentUrl)
        {
            Title_PopupStart_Dynamic();
            _titleContentNode.Url = contentUrl;
        }

        public void SetSubtitleContentUrl(string contentUrl)
        {
            Title_PopupSecond_Dynamic();
            _subTitleContentNode.Url = contentUrl;
        }

        /// <summary>
        /// Only the state is reset, so a URL already assigned to the title node stays on it.
        /// </summary>
        public void SetDefaultTitleContent()
        {
            Title_PopupStart_Default();
        }

        public void SetDefaultSubtitleContent()
        {
            Title_PopupSecond_Default();
        }

        /// <summary>
        /// Cover setters assign the URL and post no state change; how many covers are shown is set
        /// separately by SetSingleCoverState.
        /// </summary>
        public void SetPreviousAlbumCoverUrl(string url)
        {
            _prevAlbumCoverNode.Url = url;
        }

        public void SetNextAlbumCoverUrl(string url)
        {
            _nextAlbumCoverNode.Url = url;
        }

        public void SetSingleCoverState()
        {
            AlbumAmount_OneAlbum();
        }

        /// <summary>
        /// Detaching from the parent happens only on explicit disposal, while the button handlers
        /// are unhooked on both paths before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            Unsubscribe();

            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            _startCollectingBtn.Clicked += OnGoToAlbumClicked;
            _closeBtn.Clicked += OnCloseClicked;
        }

        private void Unsubscribe()
        {
            _startCollectingBtn.Clicked -= OnGoToAlbumClicked;
            _closeBtn.Clicked -= OnCloseClicked;
        }

        private void OnGoToAlbumClicked()
        {
            // The event carries no arguments, so the presenter picks the outcome from album info
            // rather than from the view.
            GoToAlbumClicked();
        }

        private void OnCloseClicked()
        {
            CloseClicked();
        }

        /// <summary>
        /// Overridden with an empty body, so the back button raises no event and takes no action
        /// here.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each helper below posts one named event to a single control's state machine and does
        /// nothing else.
        /// </summary>
        public void ImageBackground_Default()
        {
            _imageBackground.PostStateMachineEvent("default");
        }

        public void ImageBackground_Dynamic()
        {
            _imageBackground.PostStateMachineEvent("dynamic");
        }

        public void AlbumAmount_OneAlbum()
        {
            _albumAmount.PostStateMachineEvent("oneAlbum");
        }

        public void AlbumAmount_TwoAlbums()
        {
            _albumAmount.PostStateMachineEvent("twoAlbums");
        }

        public void Title_PopupStart_Default()
        {
            _title_PopupStart.PostStateMachineEvent("default");
        }

        public void Title_PopupStart_Dynamic()
        {
            _title_PopupStart.PostStateMachineEvent("dynamic");
        }

        public void Title_PopupSecond_Default()
        {
            _title_PopupSecond.PostStateMachineEvent("default");
        }

        public void Title_PopupSecond_Dynamic()
        {
            _title_PopupSecond.PostStateMachineEvent("dynamic");
        }

        /// <summary>
        /// The button helpers post hover and up events directly to the button nodes rather than to
        /// a wrapping control.
        /// </summary>
        public void StartCollectingBtn_NoSoundHover()
        {
            _startCollectingBtn.PostStateMachineEvent("noSoundHover");
        }

        public void StartCollectingBtn_YesSoundHover()
        {
            _startCollectingBtn.PostStateMachineEvent("yesSoundHover");
        }
             
         public void StartCollectingBtn_Up()
        {
            _startCollectingBtn.PostStateMachineEvent("up");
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
     

        /// <summary>
        /// Nested nodes such as the placeholders, cover pages and button text are searched within
        /// their parent control rather than the whole scene. Each parent must therefore be found
        /// first, and the order here keeps that. All lookups finish before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _imageBackground = _sceneObject.FindById<ControlNode>("imageBackground");
            _albumAmount = _sceneObject.FindById<ControlNode>("albumAmount");
            _title_PopupStart = _sceneObject.FindById<ControlNode>("title_PopupStart");
            _title_PopupSecond = _sceneObject.FindById<ControlNode>("title_PopupSecond");
            _startCollectingBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("StartCollectingBtn");
            _closeBtn = _sceneObject.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("CloseBtn");
            _dynamic_imagePlaceholder = _imageBackground.FindById<ContainerNode>("dynamic_imagePlaceholder");
            _albumTitlePage01 = _albumAmount.FindById<ContainerNode>("albumTitlePage01");
            _albumTitlePage02 = _albumAmount.FindById<ContainerNode>("albumTitlePage02");
            _dynamic_titleStartPlaceholder = _title_PopupStart.FindById<ContainerNode>("dynamic_titleStartPlaceholder");
            _dynamic_titleSecondPlaceholder = _title_PopupSecond.FindById<ContainerNode>("dynamic_titleSecondPlaceholder");
            _line1Txt = _startCollectingBtn.FindById<Monosyne.Scene.V3.BitmapTextNode>("line1Txt");

            base.InitializeComponents();
        }
    }
}
