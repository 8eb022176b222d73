// Written from the program's callers (the cash slots' components, CashSlotConstants' mode maps, machine 480's own selector):
// the plain reels-mode selector no file holds. Its maps name the modes "regular" and "freespins" (CashSlotConstants); the
// default map serves the regular reels, the independent map the respin reels.
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector
{
    public class CashReelsModeIdSelector : ICashReelsModeIdSelector
    {
        public CashReelsModeIdSelector(Dictionary<string, int> defaultReelsModeIds, Dictionary<string, int> independentReelsModeIds)
        {
            DefaultReelsModeIds = defaultReelsModeIds;
            IndependentReelsModeIds = independentReelsModeIds;
        }

        public Dictionary<string, int> DefaultReelsModeIds { get; }

        public Dictionary<string, int> IndependentReelsModeIds { get; }

        public int GetDefaultReelsModeId(SpinResponseEx spinResponse)
        {
            return DefaultReelsModeIds[GetModeKey(spinResponse)];
        }

        public int GetIndependentReelsModeId(SpinResponseEx spinResponse)
        {
            return IndependentReelsModeIds[GetModeKey(spinResponse)];
        }

        public int GetActualReelsModeId(SpinResponseEx spinResponse)
        {
            return spinResponse.Respin.NextSpinWillBeRespin
                ? GetIndependentReelsModeId(spinResponse)
                : GetDefaultReelsModeId(spinResponse);
        }

        private static string GetModeKey(SpinResponseEx spinResponse)
        {
            return spinResponse.Spin.NextSpinWillBeFreeSpin ? "freespins" : "regular";
        }
    }
}
