/*
 * Popup view for the tutorial screens. It shows a cached web image inside the background holder,
 * forwards clicks on the next, back and video buttons as events, and sets each button's look by
 * posting named events to its state machine. InitializeComponents finds the scene nodes by id, and
 * the constructor already uses _backgroundHolder and _closeBtn, so that lookup must have run
 * before the constructor body. Click handlers are attached in OnInitialize and removed in
 * OnDeinitialize, which also detaches the view from its parent.
 */
using System;
using System.IO;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.View.G;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.View
{
    [SceneResource(Path, ScreenConstructor.PopupV4, SceneVersion.V3)]
    public class GalleryTutorialView : PopupV3<Unit>,  IGalleryTutorialView
    {
        private const string Path = "EvteriaCardsVer2/AlbumMenu/Tutorial/sceneSCAlbumMenuTutorial@.object";

        /// <summary>
        /// The image node is created once and only its stream changes as the user moves between
        /// pages.
        /// </summary>
        private readonly WebImageCachedNode _imageObject;

        #region Components
        /// <summary>
        /// These fields are public but are assigned only by the id lookup in InitializeComponents.
        /// </summary>
        public ControlNode _backgroundHolder;
        public ButtonNode _videoBtn;
        public ButtonNode _backBtn;
        public ButtonNode _nextBtn;
        public ButtonNode _closeBtn;

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action OnNext = () => { };
        public event Action OnPrevious = () => { };
        public event Action OnStoryClicked = () => { };

        #endregion

        public GalleryTutorialView(ContainerNode node,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader) : base(node, contentManager)
        {
            // The third argument, true, is passed to the image node as given.
            _imageObject = new WebImageCachedNode(_backgroundHolder.Game, webImageLoader, true);
            _backgroundHolder.AddChild(_imageObject);
            HandleCloseButton(_closeBtn);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _nextBtn.Clicked += NextClicked;
            _backBtn.Clicked += PrevClicked;
            _videoBtn.Clicked += StoryClicked;
        }

        /// <summary>
        /// Handlers are removed before detaching and before the base cleanup, mirroring the order
        /// in which they were added.
        /// </summary>
        protected override void OnDeinitialize()
        {
            _nextBtn.Clicked -= NextClicked;
            _backBtn.Clicked -= PrevClicked;
            _videoBtn.Clicked -= StoryClicked;
            this.DetachFromParent();
            base.OnDeinitialize();
        }


        private void PrevClicked()
        {
            OnPrevious();
        }

        private void NextClicked()
        {
            OnNext();
        }

        private void StoryClicked()
        {
            OnStoryClicked();
        }
        
        /// <summary>
        /// A null stream is ignored, so the previous image stays on screen.
        /// </summary>
        public void UpdateStream(Stream stream)
        {
            if (stream != null)
            {
                _imageObject.Stream = stream;
            }
        }

        /// <summary>
        /// True posts the "up" state and false posts "dis"; SetPrevEnabled does the same for the
        /// back button.
        /// </summary>
        public void SetNextEnabled(bool enabled)
        {
            if (enabled)
            {
                NextBtn_Up();
            }
            else
            {
                NextBtn_Dis();
            }
        }

        public void SetPrevEnabled(bool enabled)
        {
            if (enabled)
            {
                BackBtn_Up();
            }
            else
            {
                BackBtn_Dis();
            }
        }


        /// <summary>
        /// These methods post the raw state names, and the scene's state machines must define
        /// matching events.
        /// </summary>
        public void VideoBtn_NoSoundHover()
        {
            _videoBtn.PostStateMachineEvent("noSoundHover");
        }

        public void VideoBtn_YesSoundHover()
        {
            _videoBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void VideoBtn_Up()
        {
            _videoBtn.PostStateMachineEvent("up");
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

        public void BackBtn_Dis()
        {
            _backBtn.PostStateMachineEvent("dis");
        }

        public void NextBtn_NoSoundHover()
        {
            _nextBtn.PostStateMachineEvent("noSoundHover");
        }

        public void NextBtn_YesSoundHover()
        {
            _nextBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void NextBtn_Up()
        {
            _nextBtn.PostStateMachineEvent("up");
        }

        public void NextBtn_Dis()
        {
            _nextBtn.PostStateMachineEvent("dis");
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
        /// The node ids must match the scene file named by Path; the lookup runs before the base
        /// method.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("BackgroundHolder");
            _videoBtn = _sceneObject.FindById<ButtonNode>("VideoBtn");
            _backBtn = _sceneObject.FindById<ButtonNode>("BackBtn");
            _nextBtn = _sceneObject.FindById<ButtonNode>("NextBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");

            base.InitializeComponents();
        }
    }
}
