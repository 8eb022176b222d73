// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors.AlwaysActiveDetector is used
// here but not held by this program: the activity detector whose game fields all take part in every spin.
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors
{
    public class AlwaysActiveDetector : IActivityDetector
    {
        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) => true;

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) => true;
    }
}
