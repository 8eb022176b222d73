/*
 * Holds ids and a timing value for this game. The segmentation id is read by the slot components
 * and the increase time by the bonus scenario.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game513
{
    public class LetMagicHappenConstants
    {
        public const string ProgressiveBarSegmentationId = "PROGRESSIVE_FEATURE_513";
        public const string FsBonusType = "LetMagicHappen";
        public const string SlotoquestFsBonusType = "LetMagicHappenSlotoquest";
        /// <summary>
        /// These literal values repeat the two bonus-type constants above, so change both places
        /// together.
        /// </summary>
        public static readonly Dictionary<int, string> FsBonusTypeByMachineId = new Dictionary<int, string>
        {
            {513, "LetMagicHappen"},
            {11513, "LetMagicHappenSlotoquest"}
        };

        public const int IncreaseTotalWinTime = 2000;
    }
}
