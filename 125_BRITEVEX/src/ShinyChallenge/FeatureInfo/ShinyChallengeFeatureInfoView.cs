/*
 * Drives a paged feature info popup that shows one web image at a time. A presenter sets the page
 * through SetContent and listens to the next and back events. Button clicks are relayed to those
 * events from a subscription made in the constructor and removed in OnDeinitialize. The scene's
 * named nodes are resolved in InitializeComponents before the constructor body touches them. The
 * video button is hidden and its interface members do nothing. The remaining public methods post
 * named events to each button's state machine.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.FeatureInfo.API;
using System;

namespace BRITEVEX.ShinyChallenge.FeatureInfo
{
    [SceneResource("SlotoCards/Shiny/Popups/FeatureInfo/sceneShinyFeatureInfoPopup@.object", ScreenConstructor.XmlAndCs)]
    public class ShinyChallengeFeatureInfoView : PopupV3<bool>, IFeatureInfoView
    {
        /// <summary>
        /// Created once in the constructor and kept for the popup's life; each page change only
        /// replaces its Url, so the node itself is never rebuilt.
        /// </summary>
        private readonly WebImageNode _imageObject;

        public event Action OnNextButtonInteraction;
        public event Action OnPrevButtonInteraction;

        /// <summary>
        /// Public scene fields filled by InitializeComponents from the node ids in the scene
        /// resource; they stay null until that lookup has run.
        /// </summary>
        public ControlNode _backgroundHolder;
        public ButtonNode _videoBtn;
        public ButtonNode _backBtn;
        public ButtonNode _nextBtn;
        public ButtonNode _closeBtn;

        /// <summary>
        /// The body relies on _backgroundHolder, _videoBtn, _nextBtn, _backBtn and _closeBtn
        /// already being resolved, so InitializeComponents must have run by the time base(node,
        /// contentManager) returns.
        /// </summary>
        public ShinyChallengeFeatureInfoView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            _imageObject = new WebImageNode(_sceneObject.Game, webImageLoader, true) { SuppressEarlyClean = true };
            // The image is parented under the background holder, so it takes that holder's place
            // and bounds in the layout.
            _backgroundHolder.AddChild(_imageObject);
            _videoBtn.Visible = false;

            // Paired with UnSubscribe in OnDeinitialize; adding a second Subscribe call elsewhere
            // would raise each navigation event twice per click.
            Subscribe();
            HandleCloseButton(_closeBtn);
        }

        private void Subscribe()
        {
            _nextBtn.Clicked += OnNextButtonClickHandler;
            _backBtn.Clicked += OnPrevButtonClickHandler;
        }

        private void UnSubscribe()
        {
            _nextBtn.Clicked -= OnNextButtonClickHandler;
            _backBtn.Clicked -= OnPrevButtonClickHandler;
        }

        /// <summary>
        /// The null-conditional call makes a click with no listener a no-op instead of a
        /// NullReferenceException.
        /// </summary>
        private void OnNextButtonClickHandler() => OnNextButtonInteraction?.Invoke();

        private void OnPrevButtonClickHandler() => OnPrevButtonInteraction?.Invoke();

        public void SetContent(string url)
        {
            _imageObject.Url = url;
        }

        public void TogglePrevButton(bool disabled) { }

        public void ToggleNextButton(bool disabled) { }

        // The video button stays hidden here: the popup offers no video (its skin registers no video view).
        public event Action OnVideoButtonInteraction { add { } remove { } }

        public void SetVideoButton(bool enabled) { }

        public void ToggleVideoButton(bool enabled) { }

        /// <summary>
        /// Detaches the click handlers after base teardown, so the buttons no longer hold
        /// references back to this view.
        /// </summary>
        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            UnSubscribe();
        }

        /// <summary>
        /// These methods only post a string event to the matching button's state machine. Its
        /// transitions are keyed by these exact names ("noSoundHover", "yesSoundHover", "up",
        /// "dis"), so a renamed string no longer matches.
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
        /// Every lookup searches the whole scene object by id, and all of them run before the base
        /// initialization. An id missing from the scene leaves its field unresolved, and the
        /// constructor then fails when it uses that field.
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
