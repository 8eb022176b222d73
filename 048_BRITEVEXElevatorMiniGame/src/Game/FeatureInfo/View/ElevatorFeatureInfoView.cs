/*
 * Popup that shows a single web-loaded image inside a background holder, with back, next and close
 * buttons plus left and right swipes for paging. Next and back clicks, and left and right swipes
 * on the holder, are only forwarded as OnNextButtonInteraction and OnPrevButtonInteraction. A
 * listener decides what to show and drives the view back through SetContent, TogglePrevButton and
 * ToggleNextButton. The constructor body uses the holder and button fields, so it depends on
 * InitializeComponents having already assigned them. Handlers hooked up in the constructor are
 * removed in OnDeinitialize.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.View
{
    using SF.Common.Network;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.FeatureInfo.API;

    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;

    [SceneResource("Elevator/Popups/FeatureInfo/sceneElevatorInfoPopup@.object")]
    public class ElevatorFeatureInfoView
        : PopupV3<bool>,
          IFeatureInfoView,
          IFeatureInfoVideoContentView
    {
        /// <summary>
        /// Created in code rather than found in the scene, then parented under the background
        /// holder, so every SetContent call only swaps its Url.
        /// </summary>
        private readonly WebImageNode _imageObject;
        public WidgetNode _backgroundHolder;
        public ButtonNode _backBtn;
        public ButtonNode _nextBtn;
        public ButtonNode _closeBtn;

        public event System.Action OnNextButtonInteraction;
        public event System.Action OnPrevButtonInteraction;

        public void SetVideoButton(bool enabled)
        {
        }

        public void ToggleVideoButton(bool enabled)
        {
        }

        public ElevatorFeatureInfoView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader)
            : base(node, contentManager)
        {
            _imageObject = new WebImageNode(_sceneObject.Game, webImageLoader, true) { SuppressEarlyClean = true };
            _backgroundHolder.AddChild( _imageObject );

            Subscribe();
            HandleCloseButton(_closeBtn);

            // Both paging buttons start in the "dis" state and stay there until a listener enables
            // them through TogglePrevButton or ToggleNextButton.
            BackBtn_Dis();
            NextBtn_Dis();
        }

        private void Subscribe()
        {
            _nextBtn.Clicked += OnNextButtonClickHandler;
            _backBtn.Clicked += OnPrevButtonClickHandler;
            
            // Touches on the background holder are where swipes are detected, so paging works
            // anywhere on the image and not only on the buttons.
            _backgroundHolder.TouchEvent += OnTouch;
        }

        private void UnSubscribe()
        {
            _nextBtn.Clicked -= OnNextButtonClickHandler;
            _backBtn.Clicked -= OnPrevButtonClickHandler;
            
            _backgroundHolder.TouchEvent -= OnTouch;
        }

        public event System.Action OnVideoButtonInteraction;

        private void OnNextButtonClickHandler()
        {
            OnNextButtonInteraction?.Invoke();
        }

        private void OnPrevButtonClickHandler()
        {
            OnPrevButtonInteraction?.Invoke();
        }

        public void SetContent(string url)
        {
            _imageObject.Url = url;
        }

        /// <summary>
        /// The flag means disabled: true posts "dis" and false posts "up"; ToggleNextButton follows
        /// the same rule.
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

        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();
            // Removes the button and swipe handlers attached in Subscribe; the public interaction
            // events keep their own subscribers.
            UnSubscribe();
        }

        /// <summary>
        /// A right swipe maps to previous and a left swipe to next; other directions and touch
        /// events that are not swipes are left unaccepted.
        /// </summary>
        void OnTouch(WidgetNode node, AbstractTouchEvent e)
        {
            var swipeEvent = e as SwipeEvent;
            if (swipeEvent != null)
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
        /// Overridden with an empty body, so whatever the base popup does on the back button does
        /// not run for this view.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        /// <summary>
        /// Each of these helpers posts a named event to a button's state machine; the names must
        /// match the states defined in the scene resource.
        /// </summary>
        public void BackBtn_NoSoundHover()
        {
            _backBtn.PostStateMachineEvent( "noSoundHover" );
        }

        public void BackBtn_YesSoundHover()
        {
            _backBtn.PostStateMachineEvent( "yesSoundHover" );
        }

        public void BackBtn_Up()
        {
            _backBtn.PostStateMachineEvent( "up" );
        }

        public void BackBtn_Dis()
        {
            _backBtn.PostStateMachineEvent( "dis" );
        }

        public void NextBtn_NoSoundHover()
        {
            _nextBtn.PostStateMachineEvent( "noSoundHover" );
        }

        public void NextBtn_YesSoundHover()
        {
            _nextBtn.PostStateMachineEvent( "yesSoundHover" );
        }

        public void NextBtn_Up()
        {
            _nextBtn.PostStateMachineEvent( "up" );
        }

        public void NextBtn_Dis()
        {
            _nextBtn.PostStateMachineEvent( "dis" );
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent( "noSoundHover" );
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent( "yesSoundHover" );
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent( "up" );
        }

		/// <summary>
		/// Looks up scene nodes by id before calling the base, so the ids must exist in the scene
		/// resource named by the attribute.
		/// </summary>
		protected override void InitializeComponents()
		{
			this._backgroundHolder = this._sceneObject.FindById<WidgetNode>("BackgroundHolder");
			this._backBtn = this._sceneObject.FindById<ButtonNode>("BackBtn");
			this._nextBtn = this._sceneObject.FindById<ButtonNode>("NextBtn");
			this._closeBtn = this._sceneObject.FindById<ButtonNode>("CloseBtn");
			base.InitializeComponents();
		}
    }
}
