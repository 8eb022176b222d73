// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.ActivityDetectorBySpinMode is used here but not held by this program:
// the activity detector by spin mode: in free spins the free-spin game fields take part, otherwise the regular ones.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Slots
{
    public class ActivityDetectorBySpinMode : IActivityDetector
    {
        private readonly int[] _regularGameFieldIds;
        private readonly int[] _freeSpinGameFieldIds;

        public ActivityDetectorBySpinMode(int[] regularGameFieldIds, int[] freeSpinGameFieldIds)
        {
            _regularGameFieldIds = regularGameFieldIds;
            _freeSpinGameFieldIds = freeSpinGameFieldIds;
        }

        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            (spinResponseEx.Spin.WasFreeSpin ? _freeSpinGameFieldIds : _regularGameFieldIds).Contains(gameFieldIndex);

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            (spinResponseEx.Spin.NextSpinWillBeFreeSpin ? _freeSpinGameFieldIds : _regularGameFieldIds).Contains(gameFieldIndex);
    }
}
