/*
 * Packs an ordered list of game field ids into one decimal free-spin mode id and unpacks it again,
 * one digit per field, applying an alternate-mode shift when unpacking.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FsCompetition
{
    internal class FsCompetitionModeIdConverter
    {
        /// <summary>
        /// Fields [1, 3, 2] give 132. A round trip holds only for single-digit fields with a
        /// nonzero first one, since [0, 2] gives 2.
        /// </summary>
        public int ConvertGameFieldsToFreeSpinModeId(List<int> gameFields)
        {
            var freeSpinModeId = 0;
            foreach (var gameField in gameFields)
            {
                freeSpinModeId = freeSpinModeId * 10 + gameField;
            }
            return freeSpinModeId;
        }

        public List<int> ConvertFreeSpinModeIdToGameFields(int freeSpinModeId, int[] alternateModeFsModeIds = null)
        {
            var gameFields = new List<int>();
            // An id of -1 yields an empty list.
            if (freeSpinModeId != -1)
            {
                foreach (var gameFieldChar in freeSpinModeId.ToString().ToCharArray().ToList())
                {
                    // When the whole id is in the alternate list, every digit is shifted down, so
                    // 56 gives [1, 2].
                    if (alternateModeFsModeIds != null && alternateModeFsModeIds.Contains(freeSpinModeId))
                    {
                        gameFields.Add((int)Char.GetNumericValue(gameFieldChar) - FsCompetitionFeatureConstants.AlternateModeIdShift);
                    }
                    else
                    {
                        gameFields.Add((int)Char.GetNumericValue(gameFieldChar));    
                    }
                }
            }
            return gameFields;
        }
    }
}
