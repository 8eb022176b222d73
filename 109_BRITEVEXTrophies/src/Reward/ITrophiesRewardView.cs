/*
 * Contract for showing a trophy reward. It covers reward and medal amounts as doubles, visibility
 * toggles, medals, reward or combined display, and default or custom image.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Trophies.Reward
{
    public interface ITrophiesRewardView
    {
        void SetRewardAmount(double count);
        void SetRewardAmountVisible(bool visible);
        void SetViewVisible(bool visible);
        void SetMedalsAmount(double count);
        void ShowMedals();
        void ShowReward();
        void ShowMedalsWithReward();
        void AddRewardImage(AbstractNode node);
        void ShowDefaultImage();
        void ShowCustomImage();
    }
}
