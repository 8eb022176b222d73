// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.ActivityDetectorByFreeSpinModeId is used here but
// not held by this program: the activity detector by free-spin mode: in free spins the game fields mapped to the response's free-spin
// mode take part (the mode read from the response by the converter a machine sets), otherwise the regular game field.
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors
{
    public class ActivityDetectorByFreeSpinModeId : IActivityDetector
    {
        private readonly IDictionary<int, int[]> _freeSpinModeIdMapping;
        private readonly int _regularGameFieldId;

        public ActivityDetectorByFreeSpinModeId(IDictionary<int, int[]> freeSpinModeIdMapping, int regularGameFieldId = 0)
        {
            _freeSpinModeIdMapping = freeSpinModeIdMapping;
            _regularGameFieldId = regularGameFieldId;
        }

        /// <summary>Gives the free-spin mode the mapping is keyed by, from the response (its own mode id when unset).</summary>
        public Func<SpinResponseEx, int> FreeSpinModeConverter { get; set; }

        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            spinResponseEx.Spin.WasFreeSpin ? IsFreeSpinGameField(gameFieldIndex, spinResponseEx) : gameFieldIndex == _regularGameFieldId;

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            spinResponseEx.Spin.NextSpinWillBeFreeSpin ? IsFreeSpinGameField(gameFieldIndex, spinResponseEx) : gameFieldIndex == _regularGameFieldId;

        private bool IsFreeSpinGameField(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            var modeId = FreeSpinModeConverter != null ? FreeSpinModeConverter(spinResponseEx) : spinResponseEx.FreeSpinModeId;
            return _freeSpinModeIdMapping.TryGetValue(modeId, out var gameFields) && gameFields.Contains(gameFieldIndex);
        }
    }
}
