// Stand-in for the framework's balance indication animator (BRITEVEX.CommonViews.BalanceAnimation.BalanceIndicationAnimator):
// plays a reward popup's closing sequence. The popup's buttons are disabled, the coins animation and sound play when the
// configuration and the screen's setting allow them, the balance counts up (RunUpdateBalance, over the configured
// duration, 0 when not animated), then the popup fades out and closes with its result (unless the caller keeps it open).
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.CommonViews.BalanceAnimation
{
    public class BalanceIndicationAnimator : IDisposable
    {
        private readonly BalanceIndicationSettings _settings;
        private readonly BalanceIndicationScreen _screen;
        private readonly IBalanceIndication _indication;
        private readonly bool _closeAfterAnimation;
        private bool _shown;

        public BalanceIndicationAnimator(BalanceIndicationSettings settings, BalanceIndicationScreen screen, AbstractNode node,
            IBalanceIndication indication, bool closeAfterAnimation = true, float fadeValue = 0f)
        {
            _settings = settings;
            _screen = screen;
            _indication = indication;
            _closeAfterAnimation = closeAfterAnimation;
            Node = node;
            FadeValue = fadeValue;
            Configuration = indication.GetBalanceIndicationConfiguration();
        }

        public AbstractNode Node { get; }

        public float FadeValue { get; }

        public BalanceIndicationConfiguration Configuration { get; }

        /// <summary>Counts the balance up over the given milliseconds.</summary>
        public event Action<int> RunUpdateBalance = d => { };

        /// <summary>Runs once; a second tap while it plays does nothing.</summary>
        public Task ShowAnim()
        {
            if (_shown)
                return Task.CompletedTask;
            _shown = true;

            _indication.DisableButtons();
            var animated = Configuration.IsAnimEnabled && _settings.IsEnabled(_screen);
            if (animated)
            {
                _indication.MoneyAnim();
                _indication.PlayCoinsSound();
            }
            RunUpdateBalance(animated ? Configuration.BalanceAnimDuration : 0);
            _indication.FadeOutAction();
            if (_closeAfterAnimation)
                _indication.CloseWithResult();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
            RunUpdateBalance = d => { };
        }
    }
}
