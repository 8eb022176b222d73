/*
 * Picks reels mode ids from a spin response: a default id, an independent id and the actual id. It
 * also exposes dictionaries of default and independent ids, keyed by string.
 */
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector
{
    public interface ICashReelsModeIdSelector
    {
        Dictionary<string, int> DefaultReelsModeIds { get; }
        Dictionary<string, int> IndependentReelsModeIds { get; }
        int GetDefaultReelsModeId(SpinResponseEx spinResponse);
        int GetIndependentReelsModeId(SpinResponseEx spinResponse);
        int GetActualReelsModeId(SpinResponseEx spinResponse);
    }
}
