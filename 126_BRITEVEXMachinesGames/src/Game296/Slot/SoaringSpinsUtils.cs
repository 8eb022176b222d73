/*
 * Helpers for game 296's reel ids and respins. GetExcludedReels turns a respin's restored icon
 * positions into distinct column indexes, which the animation components pass to the plan builder
 * as reels to leave alone. ReplaceWithValidIds and the conversion methods move replaceable ids
 * between their plain form and an offset form 20 higher. Stacked pairs stay plain and lone icons
 * are offset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Respin;

namespace BRITEVEX.Machines.Games.Game296.Slot
{
    public static class SoaringSpinsUtils
    {
        /// <summary>
        /// The gap between an icon's plain id and its offset id. For example, 5 becomes 25.
        /// </summary>
        private const int Offset = 20;

        /// <summary>
        /// For a non-respin, or a respin with no restored indexes, the result is an empty sequence.
        /// </summary>
        public static IEnumerable<int> GetExcludedReels(SpinResponseEx response, int slotColumns)
        {
            List<int> excludedReels = new List<int>();

            if (!RespinUtils.IsRespin(response) || response.RestoredIconsIndexes == null)
            {
                return excludedReels;
            }

            // Each flat index is reduced to its column. With 5 columns, indexes 7, 12 and 3 give
            // 2, 2 and 3, and Distinct then yields 2 and 3.
            excludedReels.AddRange(response.RestoredIconsIndexes.Select(index => Convert.ToInt32(index) % slotColumns));

            return excludedReels.Distinct();
        }

        /// <summary>
        /// Returns new lists, so the input reels are not modified.
        /// </summary>
        public static List<List<int>> ReplaceWithValidIds(List<List<int>> viewReels)
        {
            List<List<int>> restoredViewReels = new List<List<int>>();

            for (int i = 0; i < viewReels.Count; i++)
            {
                List<int> restoredReel = new List<int>();
                for (int j = 0; j < viewReels[i].Count; j++)
                {
                    restoredReel.Add(viewReels[i][j]);
                }

                int offset;
                // Each reel is walked from the last position toward the first. The step size is
                // set in the body, so a matched pair moves the walk past both of its cells.
                for (int j = viewReels[i].Count - 1; j >= 0; j -= offset)
                {
                    offset = 1;
                    // Ids outside ReplacableIds are always kept.
                    if (SoaringSpinsConst.ReplacableIds.Contains(restoredReel[j]))
                    {
                        if (j == 0)
                        {
                            restoredReel[j] = ToShortIconIdInternal(restoredReel[j]);
                        }
                        else if (restoredReel[j - 1] != restoredReel[j])
                        {
                            restoredReel[j] = ToShortIconIdInternal(restoredReel[j]);
                        }
                        else
                        {
                            // Two equal replaceable ids in a row are kept plain and both cells are
                            // skipped. For example, [5,5,6] becomes [5,5,26], and [5,5,5] becomes
                            // [25,5,5] because the lower pair is matched first.
                            offset = 2;
                        }
                    }
                }

                restoredViewReels.Add(restoredReel);
            }

            return restoredViewReels;
        }

        /// <summary>
        /// Reverses the offset. 25 becomes 5, while 5 stays 5 because -15 is not a replaceable id.
        /// </summary>
        internal static int ToLongIconId(int id)
        {
            if (!SoaringSpinsConst.ReplacableIds.Contains(id - Offset))
            {
                return id;
            }

            return id - Offset;
        }
        
        /// <summary>
        /// Only plain replaceable ids are shifted. 5 becomes 25, and 25 stays 25.
        /// </summary>
        internal static int ToShortIconId(int id)
        {
            if (!SoaringSpinsConst.ReplacableIds.Contains(id))
            {
                return id;
            }
            
            return ToShortIconIdInternal(id);
        }

        private static int ToShortIconIdInternal(int id)
        {
            return id + Offset;
        }
    }
}
