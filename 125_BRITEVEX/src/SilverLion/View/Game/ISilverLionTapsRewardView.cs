/*
 * Reward effects: big coin amount animation, gem and coin particles, and a shadow toggle.
 */
namespace BRITEVEX.SilverLion.View.Game
{
    public interface ISilverLionTapsRewardView
    {
        void ShowBigCoinAnimations(double bigCoinAmount);
        void ShowGemsParticles();
        void ShowCoinParticles();
        void ShowShadow();
        void HideShadow();
    }
}
