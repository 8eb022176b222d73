    /*
     * Shows the default feature-info popup, a scene-backed popup with a web-loaded image and back,
     * next, video and close buttons. InitializeComponents looks the nodes up by id. The
     * constructor then puts the image node under the background holder and wires the button
     * clicks, and OnDeinitialize unwires them. Clicks reach the outside only through the three
     * parameterless events, so a listener reacts to those and drives the page back through
     * SetContent and the Set and Toggle methods.
     */
    using System;
    using SF.Common.Network;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.FeatureInfo.API;
    using Monosyne.Content;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using ContentSystem.Scenes;

    namespace BRITEVEX.FeatureInfo.FeatureInfoMain.View
    
    {
        [SceneResource("FeatureInfo/Popups/sceneDefaultFeatureInfoPopup@.object", ScreenConstructor.Classic, SceneVersion.V1)]
        public class FeatureInfoView : PopupV3<bool>, IFeatureInfoView, IFeatureInfoVideoContentView
        {
            /// <summary>
            /// Raised on each click of the next button; with no subscriber the click has no effect.
            /// </summary>
            public event Action OnNextButtonInteraction;
            public event Action OnPrevButtonInteraction;
            public event Action OnVideoButtonInteraction;

            private readonly WebImageNode _imageObject;
            
            /// <summary>
            /// Assigned only in InitializeComponents, by looking up fixed node ids in the scene
            /// object.
            /// </summary>
            public ControlNode _backgroundHolder;
            public ButtonNode _videoBtn;
            public ButtonNode _backBtn;
            public ButtonNode _nextBtn;
            public ButtonNode _closeBtn;

            /// <summary>
            /// The body uses _backgroundHolder and the buttons, which only InitializeComponents
            /// assigns, so that method has to have run before this body does.
            /// </summary>
            public FeatureInfoView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
            {
                _imageObject = new WebImageNode(_sceneObject.Game, webImageLoader, true) {
                    SuppressEarlyClean = true
                };
                _backgroundHolder.AddChild(_imageObject);
                // Subscribing here and unsubscribing in OnDeinitialize keeps the click handlers
                // paired, so a deinitialized popup stops raising its events.
                Subscribe();
                
                HandleCloseButton(_closeBtn);
            }

            private void Subscribe()
            {
                _nextBtn.Clicked += OnNextButtonClickHandler;
                _backBtn.Clicked += OnPrevButtonClickHandler;
                _videoBtn.Clicked += OnVideoButtonClickHandler;
            }

            private void UnSubscribe()
            {
                _nextBtn.Clicked -= OnNextButtonClickHandler;
                _backBtn.Clicked -= OnPrevButtonClickHandler;
                _videoBtn.Clicked -= OnVideoButtonClickHandler;
            }

            private void OnNextButtonClickHandler()
            {
                OnNextButtonInteraction?.Invoke();
            }

            private void OnPrevButtonClickHandler()
            {
                OnPrevButtonInteraction?.Invoke();
            }

            private void OnVideoButtonClickHandler()
            {
                OnVideoButtonInteraction?.Invoke();
            }

            /// <summary>
            /// Only swaps the image source; the web image node does the loading from the given url.
            /// </summary>
            public void SetContent(string url)
            {
                _imageObject.Url = url;
            }

            /// <summary>
            /// Shows and enables the video button together, or hides and disables it;
            /// ToggleVideoButton below changes only the disabled state and leaves visibility as it
            /// is.
            /// </summary>
            public void SetVideoButton(bool enabled)
            {
                _videoBtn.Visible = enabled;
                _videoBtn.Disabled = !enabled;
            }

            public void ToggleVideoButton(bool enabled)
            {
                _videoBtn.Disabled = !enabled;
            }

            /// <summary>
            /// Takes the disabled state, the reverse of the video methods' sense: passing true
            /// turns the back button off.
            /// </summary>
            public void TogglePrevButton(bool disabled)
            {
                _backBtn.Disabled = disabled;
            }

            public void ToggleNextButton(bool disabled)
            {
                _nextBtn.Disabled = disabled;
            }

            /// <summary>
            /// Base deinitialization runs first, then the click handlers are removed.
            /// </summary>
            protected override void OnDeinitialize()
            {
                base.OnDeinitialize();
                UnSubscribe();
            }

            /// <summary>
            /// Each of these posts a fixed event name to one button's state machine; the names are
            /// plain strings and nothing here checks that the state machine knows them.
            /// </summary>
            public void VideoBtn_NoSoundHover() { _videoBtn.PostStateMachineEvent("noSoundHover"); }
            public void VideoBtn_YesSoundHover() { _videoBtn.PostStateMachineEvent("yesSoundHover"); }
            public void VideoBtn_Up() { _videoBtn.PostStateMachineEvent("up"); }
            public void BackBtn_NoSoundHover() { _backBtn.PostStateMachineEvent("noSoundHover"); }
            public void BackBtn_YesSoundHover() { _backBtn.PostStateMachineEvent("yesSoundHover"); }
            public void BackBtn_Up() { _backBtn.PostStateMachineEvent("up"); }
            public void BackBtn_Dis() { _backBtn.PostStateMachineEvent("dis"); }
            public void NextBtn_NoSoundHover() { _nextBtn.PostStateMachineEvent("noSoundHover"); }
            public void NextBtn_YesSoundHover() { _nextBtn.PostStateMachineEvent("yesSoundHover"); }
            public void NextBtn_Up() { _nextBtn.PostStateMachineEvent("up"); }
            public void NextBtn_Dis() { _nextBtn.PostStateMachineEvent("dis"); }
            public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }
            public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }
            public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }

            /// <summary>
            /// The nodes are looked up before the base call, so the fields are already assigned
            /// when the base step runs.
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
