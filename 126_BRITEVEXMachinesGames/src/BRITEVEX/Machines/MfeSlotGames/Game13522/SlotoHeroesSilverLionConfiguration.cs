/*
 * Holds fixed settings for game 13522, all set in the constructor and exposed read-only. They
 * define the wild and common icon groups, the free spin modes and their id mapping, and five game
 * fields with one engine each. They also map each engine's 5 by 3 reel window and block of 50 win
 * lines onto a shared 10 by 6 wheel. The string settings are patterns that are filled with a free
 * spin mode id or a game field index.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.MfeSlotGames.Game13522
{
    public class SlotoHeroesSilverLionConfiguration : ISlotComponents13522Configuration
    {
        public SlotoHeroesSilverLionConfiguration()
        {
            // {0} takes the response's free spin mode id, giving paths such as
            // "slot/popups/freespins/win_2.object".
            WinPopupPathPattern = "slot/popups/freespins/win_{0}.object";

            // Each key maps to a growing list: key 3 gives {1, 2, 3}, while keys 0 and 1 give
            // single entries.
            FreeSpinModeIdMapping = new Dictionary<int, int[]>
            {
                {0, new int[] {0}},
                {1, new int[] {1}},
                {2, new int[] {1, 2}},
                {3, new int[] {1, 2, 3}},
                {4, new int[] {1, 2, 3, 4}},
            };

            WildIconsIds = new[]
            {
                1
            };

            IconComparerInfos = new[]
            {
                new GroupsIconComparerInfo(
                    WildIconsIds,
                    SimpleIconComparer.CompareIconsYandX
                ),
            };

            CommonIconsIds = new[]
            {
                3, 4, 5, 6, 7, 8, 9, 10, 11, 12
            };

            GameFields = new[]
            {
                0,
                1,
                2,
                3,
                4
            };

            FreeSpinModeIds = new[]
            {
                2,
                3,
                4
            };

            // The values 3 and 5 match the size of each engine's 5 by 3 reel window below.
            SlotParams = new SlotParams(3, 5, WildIconsIds);

            // Equals the number of ReelMapping entries and GameFields, and sets how many data
            // builders and action sources the random wild feature creates.
            EnginesCount = 5;

            var wheel = new Monosyne.Size(10, 6);

            ReelMapping = new[]
            {
                new MultiEngineReelMapping(new Monosyne.Rectangle(0, 0, 5, 3), wheel, new WinLinesMapping(1,50)),
                new MultiEngineReelMapping(new Monosyne.Rectangle(0, 0, 5, 3), wheel, new WinLinesMapping(1,50)),
                new MultiEngineReelMapping(new Monosyne.Rectangle(5, 0, 5, 3), wheel, new WinLinesMapping(51,50)),
                new MultiEngineReelMapping(new Monosyne.Rectangle(0, 3, 5, 3), wheel, new WinLinesMapping(101,50)),
                new MultiEngineReelMapping(new Monosyne.Rectangle(5, 3, 5, 3), wheel, new WinLinesMapping(151,50)),
            };

            RandomWildSoundId = "sound_wild_added";
            // {0} takes the game field index, so field 4 looks up "feature_holder_4".
            RandomWildHolderPattern = "feature_holder_{0}";
        }

        public string WinPopupPathPattern { get; }
        public Dictionary<int, int[]> FreeSpinModeIdMapping { get; }
        public int[] WildIconsIds { get; }
        public GroupsIconComparerInfo[] IconComparerInfos { get; }
        public int[] CommonIconsIds { get; }
        public int[] GameFields { get; }
        public SlotParams SlotParams { get; }
        public int EnginesCount { get; }
        public MultiEngineReelMapping[] ReelMapping { get; }
        public int[] FreeSpinModeIds { get; }
        public string RandomWildSoundId { get; }
        public string RandomWildHolderPattern { get; }
    }
}
