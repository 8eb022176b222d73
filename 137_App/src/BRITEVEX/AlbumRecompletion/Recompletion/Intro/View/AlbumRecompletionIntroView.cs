/*
 * Binds the recompletion intro popup scene to code. It looks up the buttons and the image and
 * title nodes by id, and it re-raises the three button clicks as its own events. It also places
 * two web image nodes in placeholders, so remote pictures can replace the scene's default art.
 * Each URL setter switches its node's state machine between "default" and "dynamic".
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.Intro.View
{
    using System;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Network;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.Viper.Extensions;

    /// <summary>
    /// The recompletion popup in its intro ("start") state: dynamic picture and title, "tell me more", "later" and
    /// the info button.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Popups/Recompletion/sceneReCompletionHavePopup@.object")]
    public class AlbumRecompletionIntroView : PopupV3<Monosyne.Unit>, IAlbumRecompletionIntroView
    {
        /// <summary>
        /// Each event starts with an empty delegate, so the click handlers can invoke it with no
        /// subscriber and no null check.
        /// </summary>
        public event Action MoreClicked = () => { };
        public event Action LaterClicked = () => { };
        public event Action InfoClicked = () => { };

        private readonly WebImageNode _contentNode;
        private readonly WebImageNode _titleNode;

        /// <summary>
        /// These fields are filled by InitializeComponents. The constructor body subscribes to the
        /// buttons and adds children to the placeholders, so every lookup must have succeeded by
        /// then.
        /// </summary>
        public ButtonNode _laterBtn;
        public ButtonNode _infoBtn;
        public ButtonNode _tellMeMoreBtn;
        public ControlNode _image_PopupStart;
        public ControlNode _title_PopupStart;
        public ContainerNode _dynamic_imageStartPlaceholder;
        public ContainerNode _dynamic_titleStartPlaceholder;

        public AlbumRecompletionIntroView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader loader)
            : base(node, contentManager)
        {
            _tellMeMoreBtn.Clicked += OnMoreClicked;
            _laterBtn.Clicked += OnLaterClicked;
            _infoBtn.Clicked += OnInfoClicked;

            // Each web image node is created in code and added under its scene placeholder. It
            // gets its URL later, from SetContentUrl or SetTitleUrl.
            _contentNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_imageStartPlaceholder.AddChild(_contentNode);

            _titleNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_titleStartPlaceholder.AddChild(_titleNode);
        }

        public void SetContentUrl(string contentUrl)
        {
            // A null or empty URL keeps the default art. For example, SetContentUrl("") posts
            // "default" and leaves the web node's Url untouched.
            if (string.IsNullOrEmpty(contentUrl))
            {
                _image_PopupStart.PostStateMachineEvent("default");
                return;
            }
            // The state switches to "dynamic" before the URL is assigned to the web node.
            _image_PopupStart.PostStateMachineEvent("dynamic");
            _contentNode.Url = contentUrl;
        }

        public void SetTitleUrl(string titleUrl)
        {
            if (string.IsNullOrEmpty(titleUrl))
            {
                _title_PopupStart.PostStateMachineEvent("default");
                return;
            }
            _title_PopupStart.PostStateMachineEvent("dynamic");
            _titleNode.Url = titleUrl;
        }

        protected override void Dispose(bool disposing)
        {
            // The view detaches from its parent only on explicit disposal, but the button
            // unsubscriptions below run in both cases.
            if (disposing)
            {
                this.DetachFromParent();
            }
            _tellMeMoreBtn.Clicked -= OnMoreClicked;
            _laterBtn.Clicked -= OnLaterClicked;
            _infoBtn.Clicked -= OnInfoClicked;
            base.Dispose(disposing);
        }

        private void OnMoreClicked() => MoreClicked();

        private void OnLaterClicked() => LaterClicked();

        private void OnInfoClicked() => InfoClicked();

        protected override void InitializeComponents()
        {
            _laterBtn = _sceneObject.FindById<ButtonNode>("LaterBtn");
            _infoBtn = _sceneObject.FindById<ButtonNode>("InfoBtn");
            _tellMeMoreBtn = _sceneObject.FindById<ButtonNode>("TellMeMoreBtn");
            _image_PopupStart = _sceneObject.FindById<ControlNode>("image_PopupStart");
            _title_PopupStart = _sceneObject.FindById<ControlNode>("title_PopupStart");
            // The placeholders are searched inside the image and title nodes, so those two must be
            // found first.
            _dynamic_imageStartPlaceholder = _image_PopupStart.FindById<ContainerNode>("dynamic_imageStartPlaceholder");
            _dynamic_titleStartPlaceholder = _title_PopupStart.FindById<ContainerNode>("dynamic_titleStartPlaceholder");
            // Base initialization runs only after every lookup in this view is done.
            base.InitializeComponents();
        }
    }
}
