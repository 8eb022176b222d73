/*
 * Declares a show and hide pair for the golden bonus indication.
 */
using Monosyne;

namespace BRITEVEX.SlotoCards.GoldenBonus
{
    public interface IGoldenBonusIndication
    {
        void ShowGoldenBonusIndication();
        void HideGoldenBonusIndication();
    }
}
