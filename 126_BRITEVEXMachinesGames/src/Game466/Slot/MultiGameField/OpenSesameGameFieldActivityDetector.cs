/*
 * Decides which game fields count as active for the spin that just ended and for the next one.
 * Field 0 is the regular field. The free-spin field ids come from OpenSesameConstants.FsGameFields
 * and are kept in a list. WasActive removes ids from that list during free spins and restores the
 * full list outside them. WillBeActive reads the same list, so its answer depends on earlier
 * WasActive calls.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game466.Slot.MultiGameField
{
    public class OpenSesameGameFieldActivityDetector : IActivityDetector
    {
        private const int RegularGameFieldId = 0;

        private List<int> _freeSpinGameFieldIds;

        public OpenSesameGameFieldActivityDetector()
        {
            _freeSpinGameFieldIds = OpenSesameConstants.FsGameFields.ToList();
        }

        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            if (spinResponseEx.Spin.WasFreeSpin || spinResponseEx.Spin.NextSpinWillBeFirstFreeSpin)
            {
                // Example: 10 total free spins, 4 remaining and a progress size of 6 give 0, which
                // makes this field report active.
                var currentFsNumber = spinResponseEx.TotalFreeSpins - spinResponseEx.FreeSpins.Count - spinResponseEx.Progressive.GetProgressSize(gameFieldIndex);
                var isNextActive = spinResponseEx.Progressive.IsNextActive(gameFieldIndex);
                if (isNextActive == false && _freeSpinGameFieldIds.Any(x => x == gameFieldIndex))
                {
                    _freeSpinGameFieldIds.Remove(gameFieldIndex);
                }
                // && binds before ||. The field is active when its progressive says next active
                // and it is still listed, or when currentFsNumber is zero.
                return isNextActive && _freeSpinGameFieldIds.Any(x => x == gameFieldIndex) || currentFsNumber == 0;
            }
            // Leaving free spins refills the list, so a later free-spin round starts with every
            // free-spin field again.
            if (_freeSpinGameFieldIds.Count != OpenSesameConstants.FsGameFields.Length)
            {
                _freeSpinGameFieldIds = OpenSesameConstants.FsGameFields.ToList();
            }
            return gameFieldIndex == RegularGameFieldId;
        }

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            if (spinResponseEx.FreeSpins.Count > 0)
            {
                return spinResponseEx.Progressive.IsNextActive(gameFieldIndex) && _freeSpinGameFieldIds.Any(x => x == gameFieldIndex);
            }
            return gameFieldIndex == RegularGameFieldId;
        }
    }
}
