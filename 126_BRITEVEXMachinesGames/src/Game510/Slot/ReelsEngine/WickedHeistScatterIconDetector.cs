/*
 * Decides whether scatter anticipation should be shown on a given reel. The decision is based on
 * the icons of the current server response, not on what the reels display. For reel indexes up to
 * 2 it always allows anticipation. For later reels, it adds the target icons already found on
 * reels up to and including this one to the most target icons the remaining reels could still
 * supply. Anticipation is allowed when that total reaches the number needed for a win. Every value
 * comes from the first anticipation config entry.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.ReelsEngine
{
    using System.Collections.Generic;
    using BRITEVEX.Machines.Slots.Components.Infra;

    internal class WickedHeistScatterIconDetector
    {
        private const int MinimumReelIndexForCalculatingAnticipation = 2;

        private readonly GameEnvironment _gameEnvironment;
        private readonly ISlotComponents510Configuration _configuration;

        public WickedHeistScatterIconDetector(
            GameEnvironment gameEnvironment,
            ISlotComponents510Configuration configuration)
        {
            _gameEnvironment = gameEnvironment;
            _configuration = configuration;
        }

        public bool DetectScatterAnticipationOnReel(int reel)
        {
            // Example: with five reels allowing one target icon each and a win needing 3, reel 3
            // with two target icons on reels 0 to 3 gives 2 + 1 = 3, which allows anticipation.
            if (reel > MinimumReelIndexForCalculatingAnticipation)
            {
                int currentIconsOnReel = CountIconsInPrevReels(reel);
                int futureReelsAvailableIcons = GetMaxWinIconsPossibleFromReel(reel + 1);

                return currentIconsOnReel + futureReelsAvailableIcons >=
                       _configuration.AnticipationConfigs[0].IconsNumForWin;
            }

            // Reels 0, 1 and 2 always return true, whatever the response holds.
            return true;
        }

        private int CountIconsInPrevReels(int reelIndex)
        {
            List<int> scatterIds = _configuration.AnticipationConfigs[0].TargetIconIds;
            var count = 0;

            // Scans every icon of the current response, so the count reflects the final outcome
            // even while reels are still spinning.
            foreach (var iconInfo in _gameEnvironment.ResponseHolder.CurrentResponse.Icons)
            {
                // The comparison is inclusive, so target icons on the reel being asked about are
                // counted too.
                if (iconInfo.ReelIndex <= reelIndex && scatterIds.Contains(iconInfo.IconId))
                {
                    count++;
                }
            }

            return count;
        }

        private int GetMaxWinIconsPossibleFromReel(int reelIndex)
        {
            var sum = 0;
            List<int> iconsAmountPerReel = _configuration.AnticipationConfigs[0].PossibleIconsAmountPerReels;

            // When reelIndex is at or past the end of the list, such as the reel after the last
            // one, the loop never runs and the sum is 0.
            for (int i = reelIndex; i < iconsAmountPerReel.Count; i++)
            {
                sum += iconsAmountPerReel[i];
            }

            return sum;
        }
    }
}
