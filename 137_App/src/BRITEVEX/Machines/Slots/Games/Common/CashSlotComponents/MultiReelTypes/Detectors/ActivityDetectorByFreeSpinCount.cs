// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors.ActivityDetectorByFreeSpinCount
// is used here but not held by this program. Which game fields of a multi-field machine play: in regular spins the regular
// field; in free spins the fields configured for the number of free spins awarded (the response's total free spins), or the
// default field when that number has none.
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.Detectors
{
    public class ActivityDetectorByFreeSpinCount : IActivityDetector
    {
        private readonly Dictionary<int, int[]> _freeSpinGameFields;
        private readonly int _regularGameFieldId;
        private readonly int _defaultGameFieldId;

        public ActivityDetectorByFreeSpinCount(Dictionary<int, int[]> freeSpinGameFields, int regularGameFieldId, int defaultGameFieldId)
        {
            _freeSpinGameFields = freeSpinGameFields ?? new Dictionary<int, int[]>();
            _regularGameFieldId = regularGameFieldId;
            _defaultGameFieldId = defaultGameFieldId;
        }

        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            spinResponseEx.Spin.WasFreeSpin ? IsFreeSpinGameField(gameFieldIndex, spinResponseEx) : gameFieldIndex == _regularGameFieldId;

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            spinResponseEx.Spin.NextSpinWillBeFreeSpin ? IsFreeSpinGameField(gameFieldIndex, spinResponseEx) : gameFieldIndex == _regularGameFieldId;

        private bool IsFreeSpinGameField(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            _freeSpinGameFields.TryGetValue(spinResponseEx.TotalFreeSpins, out var gameFields)
                ? gameFields.Contains(gameFieldIndex)
                : gameFieldIndex == _defaultGameFieldId;
    }
}
