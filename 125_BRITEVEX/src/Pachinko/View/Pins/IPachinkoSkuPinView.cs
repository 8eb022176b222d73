/*
 * The sku pin adds to IProgressPinView a ball amount, a reward icon node that can be set or reset,
 * and update animations.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Pachinko.View.Pins
{
    public interface IPachinkoSkuPinView : IProgressPinView
    {
        void SetBallsAmount(int amount);
        void SetRewardIcon(AbstractNode icon);
        void ResetRewardIcon();
        void StartUpdateAnim();
        void AnimateDiff();
    }
}
