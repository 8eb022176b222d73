/*
 * Animates the "+N" balls counter on a jackpot pin. Start writes "+1" and the start amount, stores
 * the end amount and the difference, then asks the view to start its add animation. When the view
 * raises AddAnimationStarted, a 0-to-1 progress run counts the text up, and completion writes the
 * final amount.
 */
using System;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;

namespace BRITEVEX.Pachinko.View.Pins
{
    public class PachinkoJackpotBallsAddAnimator : IDisposable
    {
        private const string AddString = "+{0}";
        private const string InitialValue = "+1";

        private readonly PachinkoGameJackpotPin _view;
        private readonly ProgressAnimator _progressAnimator;
        private int _finalValue;
        private int _delta;

        public PachinkoJackpotBallsAddAnimator(PachinkoGameJackpotPin view)
        {
            _view = view;
            _view.AddAnimationStarted += StartAddAnimation;
            // SetValue receives progress updates and FinishAnimation runs at the end; these are
            // the only two callbacks given to the progress animator.
            _progressAnimator = new ProgressAnimator(_view.FramePulse, 1d, SetValue, null, FinishAnimation, false);
        }

        private void FinishAnimation()
        {
            _view.SetAmountText(_finalValue.ToString());
            _view.JackpotsNumberText_FinishCalculateTxtNumbers();
        }

        /// <summary>
        /// Eases the progress and scales it onto 1..delta. For example, start 10 and end 15 give
        /// delta 5, and an eased value of 0.5 shows floor(0.5 × 4) + 1 = "+3".
        /// </summary>
        private void SetValue(double value)
        {
            var intValue = (int) Math.Floor(Tweeners.Cubic.EaseOut(
                                (float) value, 0, 1)
                            * (_delta - 1))
                           + 1;
            _view.SetAddAmountText(string.Format(AddString, intValue.ToString()));
        }

        /// <summary>
        /// The final value and delta must be stored before the view starts its animation, because
        /// SetValue and FinishAnimation read them.
        /// </summary>
        public void Start(int start, int end)
        {
            _view.SetAddAmountText(InitialValue);
            _view.SetAmountText(start.ToString());
            _finalValue = end;
            _delta = end - start;

            _view.StartAddAnimation();
        }

        private void StartAddAnimation()
        {
            _progressAnimator.Animate(0, 1, 1000);
        }

        /// <summary>
        /// Unsubscribes from the view first, so a later AddAnimationStarted cannot reach the
        /// disposed progress animator.
        /// </summary>
        public void Dispose()
        {
            _view.AddAnimationStarted -= StartAddAnimation;
            _progressAnimator.Dispose();
        }

        /// <summary>
        /// Factory delegate that creates an animator bound to a given jackpot pin view.
        /// </summary>
        public delegate PachinkoJackpotBallsAddAnimator Factory(PachinkoGameJackpotPin view);
    }
}
