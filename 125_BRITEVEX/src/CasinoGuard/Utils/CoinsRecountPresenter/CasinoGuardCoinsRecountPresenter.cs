/*
 * Animates a coin amount in the view from InitialValue to TargetValue over AnimationTimeMs, driven
 * by the game's frame pulse. The view shows the initial amount at construction, and the recount
 * begins only when the view raises StartRecount. Each animator step writes the current value back
 * through OnValueChanged.
 */
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter
{
    public class CasinoGuardCoinsRecountPresenter : PresenterBase<ICasinoGuardCoinsRecountView>
    {
        private readonly CasinoGuardCoinsRecountParameters _parameters;
        private readonly IProgressAnimator _progressAnimator;

        public CasinoGuardCoinsRecountPresenter(
            PresenterParameters parameters,
            CasinoGuardCoinsRecountParameters recountParameters,
            IProgressAnimatorFactory animatorFactory
        ) : base(parameters)
        {
            _parameters = recountParameters;
            _progressAnimator = animatorFactory.Create(
                ViewContainer.Game.FramePulse,
                _parameters.InitialValue,
                OnValueChanged
            );

            View.SetCoinsAmount(_parameters.InitialValue);

            View.StartRecount += OnStartRecount;
        }

        protected override void OnViewDispose()
        {
            // Detached before the animator is disposed, so a late StartRecount cannot animate a
            // disposed animator.
            View.StartRecount -= OnStartRecount;
            _progressAnimator.Dispose();

            base.OnViewDispose();
        }

        private void OnStartRecount()
        {
            _progressAnimator.Animate(_parameters.TargetValue, _parameters.AnimationTimeMs);
        }

        private void OnValueChanged(double newValue)
        {
            View.SetCoinsAmount(newValue);
        }
    }
}
