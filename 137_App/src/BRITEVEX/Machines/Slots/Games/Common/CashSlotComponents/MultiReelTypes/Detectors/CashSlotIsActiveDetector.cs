// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors.CashSlotIsActiveDetector
// is used here but not held by this program. The cash slots' two game fields: field 1 (the respin reels) is active during
// respins, field 0 (the regular reels) otherwise, as the machines' own cash-slot detectors rule for their fields.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors
{
    public partial class CashSlotIsActiveDetector : IActivityDetector
    {
        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            spinResponseEx.Respin.WasRespin ? gameFieldIndex == 1 : gameFieldIndex == 0;

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            spinResponseEx.Respin.NextSpinWillBeRespin ? gameFieldIndex == 1 : gameFieldIndex == 0;
    }
}
