/*
 * Resolves which button texts a mini-game shows, one method per situation: restoring takes no
 * counts, preview and initial regular take target and previous stamps, final regular adds current
 * stamps.
 */
using BRITEVEX.StampCards.View.Reward.Interfaces;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampButtonTextsResolver
    {
        void ResolveRestoring(IStampMiniGameButtonTexts buttonTexts);
        void ResolvePreview(IStampMiniGameButtonTexts buttonTexts, int targetStamps, int previousStamps);
        void ResolveInitialRegular(IStampMiniGameButtonTexts buttonTexts, int targetStamps, int previousStamps);
        void ResolveFinalRegular(IStampMiniGameButtonTexts buttonTexts, int targetStamps, int previousStamps, int currentStamps);
    }
}
