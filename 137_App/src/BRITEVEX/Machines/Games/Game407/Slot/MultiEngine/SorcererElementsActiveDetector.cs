// Written from the program's callers: BRITEVEX.Machines.Games.Game407.Slot.MultiEngine.SorcererElementsActiveDetector (machine 407's activity
// detector) is used here but not held by this program: as the machines' detector by spin mode, game field 0 plays the regular spins and
// 407's free-spin game fields (SorcererElementsConstants.FreeSpinsGameFieldIds, field 0 while none is set) play the free spins.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Games.Game407.Slot.MultiEngine
{
    public class SorcererElementsActiveDetector : IActivityDetector
    {
        private static readonly int[] RegularGameFieldIds = { 0 };

        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            (spinResponseEx.Spin.WasFreeSpin ? FreeSpinGameFieldIds : RegularGameFieldIds).Contains(gameFieldIndex);

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            (spinResponseEx.Spin.NextSpinWillBeFreeSpin ? FreeSpinGameFieldIds : RegularGameFieldIds).Contains(gameFieldIndex);

        private static int[] FreeSpinGameFieldIds => SorcererElementsConstants.FreeSpinsGameFieldIds ?? RegularGameFieldIds;
    }
}
