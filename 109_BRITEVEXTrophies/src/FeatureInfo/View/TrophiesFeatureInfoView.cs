/*
 * Implements the trophies feature info popup: an image viewer paged by back and next buttons or by
 * swipes, plus video and close buttons. InitializeComponents looks up the scene controls by id,
 * and the constructor body relies on those fields. The constructor adds a web image node inside
 * the background holder. It wires button clicks and swipes to the three public events, lets the
 * base handle the close button, and starts both paging buttons in the disabled state. SetContent
 * changes the shown image, and the Set and Toggle methods change button states. OnDeinitialize
 * removes the handlers.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.FeatureInfo.API;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.FeatureInfo.View
{
    /// <summary>
    /// Binds this view to its scene file, which must contain the control ids looked up in
    /// InitializeComponents.
    /// </summary>
    [SceneResource("Trophies/Popups/FeatureInfo/sceneTrophiesInfoPopup@.object", ScreenConstructor.Default, SceneVersion.V3)]
    public class TrophiesFeatureInfoView : PopupV3<bool>, IFeatureInfoView, IPaginatorView, IFeatureInfoContentView, IFeatureInfoVideoContentView
    {
        /// <summary>
        /// Created in code, not found in the scene, and placed inside BackgroundHolder by the
        /// constructor.
        /// </summary>
        private readonly WebImageNode _imageObject;
        /// <summary>
        /// Filled by InitializeComponents from the scene.
        /// </summary>
        public WidgetNode _backgroundHolder;
        public ButtonNode _videoBtn;
        public ButtonNode _backBtn;
        public ButtonNode _nextBtn;
        public ButtonNode _closeBtn;

        public event Action OnNextButtonInteraction;
        public event Action OnPrevButtonInteraction;
        public event Action OnVideoButtonInteraction;

        public TrophiesFeatureInfoView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader) : base(node, contentManager)
        {
            _imageObject = new WebImageNode(_sceneObject.Game, webImageLoader, true)
            {
                SuppressEarlyClean = true
            };

            _backgroundHolder.AddChild(_imageObject);
            // Matched by UnSubscribe in OnDeinitialize, which removes the same four handlers.
            Subscribe();
            HandleCloseButton(_closeBtn);
            // Both paging buttons start disabled until a caller toggles them.
            BackBtn_Dis();
            NextBtn_Dis();
        }

        private void Subscribe()
        {
            _nextBtn.Clicked += OnNextButtonClickHandler;
            _backBtn.Clicked += OnPrevButtonClickHandler;
            _videoBtn.Clicked += OnVideoButtonClickHandler;
            _backgroundHolder.TouchEvent += OnTouch;
        }

        private void UnSubscribe()
        {
            _nextBtn.Clicked -= OnNextButtonClickHandler;
            _backBtn.Clicked -= OnPrevButtonClickHandler;
            _videoBtn.Clicked -= OnVideoButtonClickHandler;
            _backgroundHolder.TouchEvent -= OnTouch;
        }

        private void OnNextButtonClickHandler()
        {
            // Null-conditional, since these three events have no default handler.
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
        /// Setting the URL of the web image node is the only step; loading is left to that node.
        /// </summary>
        public void SetContent(string url)
        {
            _imageObject.Url = url;
        }

        /// <summary>
        /// Changes visibility and disabled state together; ToggleVideoButton changes only the
        /// disabled state and leaves visibility as it is.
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
        /// The parameter means disabled, the reverse of ToggleVideoButton: true posts "dis" to the
        /// back button and false posts "up".
        /// </summary>
        public void TogglePrevButton(bool disabled)
        {
            if (disabled)
            {
                BackBtn_Dis();
            }
            else
            {
                BackBtn_Up();
            }
        }

        /// <summary>
        /// Same convention as TogglePrevButton, applied to the next button.
        /// </summary>
        public void ToggleNextButton(bool disabled)
        {
            if (disabled)
            {
                NextBtn_Dis();
            }
            else
            {
                NextBtn_Up();
            }
        }

        /// <summary>
        /// Base deinitialization runs first, then this view's handlers are removed.
        /// </summary>
        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            UnSubscribe();
        }

        /// <summary>
        /// Only swipes matter here: right maps to the previous page and left to the next, like the
        /// paging buttons. Only those two directions mark the event accepted; other directions and
        /// other touch events are left unaccepted.
        /// </summary>
        private void OnTouch(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
        {
            if (e is Monosyne.Input.SwipeEvent swipeEvent)
            {
                if (swipeEvent.Direction == Monosyne.Input.SwipeDirection.Right)
                {
                    OnPrevButtonInteraction?.Invoke();
                    e.Accept();
                }
                else if (swipeEvent.Direction == Monosyne.Input.SwipeDirection.Left)
                {
                    OnNextButtonInteraction?.Invoke();
                    e.Accept();
                }
            }
        }

        /// <summary>
        /// Empty override, so the base back-button handling does not run for this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each helper posts one named event to that button's scene state machine. The "dis" and
        /// "up" events are the ones the constructor and the Toggle methods use for the back and
        /// next buttons.
        /// </summary>
        public void VideoBtn_NoSoundHover() => _videoBtn.PostStateMachineEvent("noSoundHover");
        public void VideoBtn_YesSoundHover() => _videoBtn.PostStateMachineEvent("yesSoundHover");
        public void VideoBtn_Up() => _videoBtn.PostStateMachineEvent("up");

        public void BackBtn_NoSoundHover() => _backBtn.PostStateMachineEvent("noSoundHover");
        public void BackBtn_YesSoundHover() => _backBtn.PostStateMachineEvent("yesSoundHover");
        public void BackBtn_Up() => _backBtn.PostStateMachineEvent("up");
        public void BackBtn_Dis() => _backBtn.PostStateMachineEvent("dis");

        public void NextBtn_NoSoundHover() => _nextBtn.PostStateMachineEvent("noSoundHover");
        public void NextBtn_YesSoundHover() => _nextBtn.PostStateMachineEvent("yesSoundHover");
        public void NextBtn_Up() => _nextBtn.PostStateMachineEvent("up");
        public void NextBtn_Dis() => _nextBtn.PostStateMachineEvent("dis");

        public void CloseBtn_NoSoundHover() => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void CloseBtn_YesSoundHover() => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");

        /// <summary>
        /// Fills the control fields by scene id before calling the base, so the constructor,
        /// Subscribe and the button helpers can use them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<WidgetNode>("BackgroundHolder");
            _videoBtn = _sceneObject.FindById<ButtonNode>("VideoBtn");
            _backBtn = _sceneObject.FindById<ButtonNode>("BackBtn");
            _nextBtn = _sceneObject.FindById<ButtonNode>("NextBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            base.InitializeComponents();
        }
    }
}
