/*
 * Keeps the wheel's sectors between calls and, for each new set of sectors, works out their layout
 * and how it differs from the previous call, so the action builders can animate from the old state
 * to the new one. GetOpenedSectors runs its steps in a fixed order: snapshot, merge, layout, diff,
 * then wheel ids. Each step reads what the step before it wrote. The sector objects passed in are
 * stored and changed directly rather than copied.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;
using SF.Common.Utils;
using Linq.Extras;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauBonusWheelDataBuilder
    {
        /// <summary>
        /// Cloned snapshot of the current sectors taken at the start of each call. The diff step
        /// compares against it, so later changes to the current sectors do not affect it.
        /// </summary>
        private readonly List<MacauBonusSector> _previousSectors = new List<MacauBonusSector>();
        private List<MacauBonusSector> _currentSectors = new List<MacauBonusSector>();

        /// <summary>
        /// When isStart is true, only active sectors are taken in. Otherwise inactive ones are
        /// merged too, so they can be laid out and returned for one more call.
        /// </summary>
        public MacauBonusSector[] GetOpenedSectors(MacauBonusSector[] sectors, bool isStart)
        {
            UpdatePreviousSectors();
            UpdateSectors(sectors.Where(s => s.Active || !isStart).ToArray());
            CalculateSectors();
            CalculateDiff();
            UpdateWheelSectorIds();

            var result = _currentSectors.ToArray();
            // The returned array still holds the inactive sectors for this call's animation. They
            // are then dropped, so the next snapshot and layout ignore them.
            _currentSectors.RemoveAll(s => !s.Active);

            return result;
        }

        private void UpdateWheelSectorIds()
        {
            // Active sectors are numbered in reverse Id order, so the highest Id gets 0.
            var activeSectors = _currentSectors.Where(s => s.Active).Reverse();
            _currentSectors.Each((s, index) =>
            {
                s.WheelSectorId = activeSectors.IndexOf(s);
            });
        }

        private void CalculateDiff()
        {
            _currentSectors.Each(CalculateSectorDiff);
        }

        private void CalculateSectorDiff(MacauBonusSector sector, int index)
        {
            // A sector with no earlier Id match is compared with the previous sector at index - 1,
            // so a new slice starts from its neighbour's state. A new sector at index 0 gets no
            // diff.
            var previousSector = _previousSectors.FirstOrDefault(s => s.Id == sector.Id) ?? GetPreviousForNewSector(index);
            if (previousSector != null)
            {
                sector.UpdateDiff(previousSector);
            }
        }

        private MacauBonusSector GetPreviousForNewSector(int index)
        {
            if (index > 0 && _previousSectors.Count > index - 1)
            {
                return _previousSectors[index - 1];
            }
            return null;
        }

        private void CalculateSectors()
        {
            _currentSectors.Each(CalculateSector);
        }

        private void CalculateSector(MacauBonusSector sector, int index)
        {
            // Counts down from the end, for example index 0 gives WheelSectorMaxCount - 1, so the
            // element slots are used in reverse Id order.
            sector.AnimationIndex =  MacauBonusConstants.WheelSectorMaxCount - index - 1;
            var sectors = _currentSectors.Where(s => s.Active).ToArray();
            // Example: with 4 active sectors, angle = 90 and offset = 45, so the active sector at
            // position 2 is centred at 2 * 90 + 45 = 225.
            var angle = 360f / sectors.Length;
            var offset = angle / 2f;
            var idx = sectors.IndexOf(s => s.Id == sector.Id);
            if (idx != -1)
            {
                sector.UpdateSectorAngle(angle, idx * angle + offset);
            }
            else
            {
                // An inactive sector gets a width of 0, placed using its index in the full list
                // instead of its active position.
                sector.UpdateSectorAngle(0, index * angle + offset);
            }
        }

        private void UpdatePreviousSectors()
        {
            _previousSectors.Clear();
            _previousSectors.AddRange(_currentSectors.Select(s => s.Clone()).ToArray());
        }

        private void UpdateSectors(MacauBonusSector[] sectors)
        {
            _currentSectors.Each(ResetSectorSelection);
            // Incoming sectors replace stored ones with the same Id. Stored sectors not in the
            // input are kept with their selection cleared, and the list is then sorted by Id
            // because the layout and the diff both rely on position.
            _currentSectors.RemoveAll(s => sectors.Any(sector => sector.Id == s.Id));
            _currentSectors.AddRange(sectors);
            _currentSectors = _currentSectors.OrderBy(s => s.Id).ToList();
        }

        private static void ResetSectorSelection(MacauBonusSector sector)
        {
            sector.Modification = MacauBonusCardModification.None;
            sector.Selected = false;
        }
    }
}
