/*
 * Plays the welcome popup as a timed sequence. When the popup opens, the tap message is hidden.
 * After 1500 ms the popup appears with a fade overlay. After another 1000 ms touches are enabled
 * and the tap message shows. A touch off the target removes the fade and hides the popup, and
 * after 1000 ms the popup is closed as Success and the presenter closes. Each delay uses the token
 * from WithToken, so WithToken must be called before Opened fires to make the sequence
 * cancellable.
 */
using System.Threading;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Tutorial.View;
using BRITEVEX.Saga.Tutorial.View.World;

namespace BRITEVEX.Saga.Tutorial.Presenters
{
    public class SagaTutorialWelcomeViewPresenter : SagaTutorialStepPresenterBase
    {
        private const int DelayBeforeShowMs  = 1500;
        private const int DelayBeforeTouchMs = 1000;
        private const int DelayBeforeCloseMs = 1000;

        private readonly IDelayWrapper             _delayWrapper;
        private readonly SagaTutorialFadeNode      _fadeNode;
        private readonly RenderStatesNode          _renderStates;
        public           SagaTutorialWelcomeView   WelcomePopup => (SagaTutorialWelcomeView)ViewContainer;

        public SagaTutorialWelcomeViewPresenter(PresenterParameters parameters, IDelayWrapper delayWrapper) : base(parameters)
        {
            _delayWrapper = delayWrapper;
            // The fade node is wrapped in a render-states node with alpha blending and no effect.
            // The wrapper, not the fade itself, is what gets attached to and detached from the
            // parent.
            _fadeNode     = new SagaTutorialFadeNode(ViewContainer.Game, 0.6f);
            _renderStates = new RenderStatesNode(ViewContainer.Game);
            _renderStates.AddChild(_fadeNode);
            _renderStates.RenderStates.Effect = null;
            _renderStates.RenderStates.BlendState = _fadeNode.RenderSupport.BlendStatesManager.AlphaBlend;
            WelcomePopup.Opened += OnOpened;
        }

        /// <summary>
        /// Defaults to a token that never cancels until WithToken sets it.
        /// </summary>
        private CancellationToken _token;

        public void WithToken(CancellationToken token)
        {
            _token = token;
        }

        private void OnOpened()
        {
            WelcomePopup.HideTapMessage();
            _delayWrapper.Delay(DelayBeforeShowMs, _token).Then(ShowPopup, _token);
        }

        private void ShowPopup()
        {
            WelcomePopup.ShowPopup();
            // If the view container has no parent, the popup still shows but no fade overlay is
            // added.
            ViewContainer.Parent?.AddChild(_renderStates);
            _delayWrapper.Delay(DelayBeforeTouchMs, _token).Then(ActivateTouches, _token);
        }

        private void ActivateTouches()
        {
            // Touches are subscribed only after the delay, so taps during the popup's appearance
            // are ignored.
            _fadeNode.TouchedNonTarget += OnTouch;
            WelcomePopup.ShowTapMessage();
        }

        private void OnTouch()
        {
            // The fade is removed at once, while the popup closes only after the final delay.
            DisposeFade();
            WelcomePopup.HidePopup();
            _delayWrapper.Delay(DelayBeforeCloseMs, _token).Then(ClosePopup, _token);
        }

        private void ClosePopup()
        {
            WelcomePopup.DoClose(SagaPopupResult.Success);
            Close();
        }

        protected override void OnViewDispose()
        {
            DisposeFade();
            base.OnViewDispose();
            WelcomePopup.Opened           -= OnOpened;
            // Removing a handler that was never added has no effect, so this is fine if the view
            // is disposed before ActivateTouches ran.
            _fadeNode.TouchedNonTarget    -= OnTouch;
        }

        private void DisposeFade()
        {
            // Detaches only when attached, so both OnTouch and disposal can call this in either
            // order.
            if (_renderStates.Parent != null)
                _renderStates.Parent?.RemoveChild(_renderStates);
        }
    }
}
