/*
 * Base for win popups that count the shown coin amount up from zero to RewardAmount when the popup
 * appears; subclasses decide how each value is displayed.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.UI;

namespace BRITEVEX.BlastGame.UI.Popups
{
    public abstract class BlastGameWinPopup : PopupV3<Unit>
    {
        private const float AmountAnimationDurationMs = 1500;
        private readonly Animator _animator;

        /// <summary>
        /// Must be set before OnShow, since the animation reads it when it starts.
        /// </summary>
        protected double RewardAmount;

        protected abstract void SetCoinsAmount(double amount);

        protected BlastGameWinPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager) {
            _animator = new Animator(FramePulse);
        }

        public override void OnShow()
        {
            StartCoinsCountingAnimation();
        }

        public void StartCoinsCountingAnimation() {
            // Interpolates linearly from 0 to RewardAmount over 1500 ms, passing each value to
            // SetCoinsAmount.
            _animator.Interpolation(AmountAnimationDurationMs, 0, RewardAmount, SetCoinsAmount, MathHelper.LinearInterpolation);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _animator.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
