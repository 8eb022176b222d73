/*
 * Holds the bonus id and the icon ids that may be remapped between their two id forms.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    public static class SoaringSpinsConst
    {
        public const int BonusId = 0;

        /// <summary>
        /// The list is a mutable static field, so changes made to it are visible to all the id
        /// conversions in SoaringSpinsUtils.
        /// </summary>
        public static List<int> ReplacableIds = new List<int>
        {
            5,
            6,
            7,
            8,
            9
        };
    }
}
