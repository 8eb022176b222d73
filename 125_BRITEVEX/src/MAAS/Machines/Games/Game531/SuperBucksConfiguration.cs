/*
 * Holds the fixed slot configuration for machine 531: icon id groups, slot parameters, win line
 * mapping, fake reel setup, scatter and extra-free-spin settings, scatter reveal asset names,
 * personal jackpot keys and icon comparison groups. Everything is built once in the constructor
 * and exposed through get-only properties. Later values are built from earlier ones, so
 * ScatterIcons, IconsToReplaceOnFakeReelsIds, HiLowIds and LowIconIds must be assigned before
 * SlotParams, FakeReelsConfigs and IconComparerInfos use them.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.IconEnumeratorProviders;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models.Builders;
using BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.MAAS.Machines.Games.Game531.Slot.FakeReels;

namespace BRITEVEX.MAAS.Machines.Games.Game531
{
    public class SuperBucksConfiguration : ISlotsComponents531Configuration
    {
        public SuperBucksConfiguration()
        {
            GameFields = new[] {0};
            ScatterIcons = new List<int> 
            { 
                12,
                13,
                14,
                15,
            };

            IconsToReplaceOnFakeReelsIds = new List<int>()
            {
                2,12
            };
            
            HiLowIds = new List<int> 
            { 
                3,
                4,
                5,
            };

            LowIconIds = new List<int>
            {
                6,
                7,
                8,
                9,
                10,
                11
            };

            // IconsIds lists HiLowIds and LowIconIds together, 3 through 11; the scatter ids and
            // icon 2 are not included.
            IconsIds = new[]
            {
                3,
                4,
                5,
                6,
                7,
                8,
                9,
                10,
                11
            };

            // Receives the scatter list assigned above; moving this line before ScatterIcons is
            // set would pass null.
            SlotParams = new SlotParams(3, 5, null, ScatterIcons, 
                                        null, null, isWide:false);

            WinLinesMapping =  new WinLinesMapping[] { new (1, 3) };

            // A single fake reels config, applied to both regular and free-spin reel modes through
            // the combined flags. Its rules provider takes the icons to replace and the low icons.
            FakeReelsConfigs = new IFakeReelsConfig[]
            {
                new FakeReelsConfig(
                    new DefaultReelsConfigProvider(new InvertedReelsOrderRule()),
                    new SuperBucksRulesConfigProvider(IconsToReplaceOnFakeReelsIds, LowIconIds),
                    new DefaultReelSetBuilder(),
                    new DefaultRulesChainBuilder(),
                    ReelsModeType.Regular | ReelsModeType.FreeSpin,
                    new SymbolIconEnumeratorProvider()
                )
            };

            MinScatters = 1;
            MaxScatters = 2;
            // Keys 1 to 3 map to scatter icons 13, 14 and 15, each of which is in ScatterIcons.
            ExtraFreeSpinsScatterValueMap = new Dictionary<int, int>
            {
                {1, 13},
                {2, 14},
                {3, 15},
            };
            ExtraFreeSpinsFeatureId = "ExtraFreeSpins";

            ScatterRevealPath = "slot/popups/scatterReveal/scene.object";
            ScatterRevealAnim = "anim_{0}";
            AnimIconsHolder = $"anim_icons_holder_{0}";
            

            // A single entry, keyed by machine id 531.
            PersonalJackpotKeysByMachineId = new Dictionary<int, PersonalJackpotKeysDto>
            {
                {531, new PersonalJackpotKeysDto("LostTreasures", "LostTreasures", "LostTreasures_", "lt")},
            };

            // Four comparison groups (scatters, icon 2 alone, hi-low and low), all using the same
            // comparison function.
            IconComparerInfos = new []
            {
                new GroupsIconComparerInfo(ScatterIcons.ToArray(), SimpleIconComparer.CompareIconsYandX), 
                new GroupsIconComparerInfo(new []{2}, SimpleIconComparer.CompareIconsYandX),
                new GroupsIconComparerInfo(HiLowIds.ToArray(), SimpleIconComparer.CompareIconsYandX), 
                new GroupsIconComparerInfo(LowIconIds.ToArray(), SimpleIconComparer.CompareIconsYandX), 
            };
        }

        public IReadOnlyList<int> ScatterIcons { get; }
        
        public new IReadOnlyList<int> HiLowIds { get; }
        public IReadOnlyList<int> LowIconIds { get; }
        

        public new SlotParams SlotParams { get; }
        public new WinLinesMapping[] WinLinesMapping { get; }
        public string ScatterRevealPath { get; }
        public string ScatterRevealAnim { get; }
        public string AnimIconsHolder { get; }
        public IReadOnlyList<int> IconsToReplaceOnFakeReelsIds { get; }
        public IFakeReelsConfig[] FakeReelsConfigs { get; }
        public int[] GameFields { get; }
        public new int[] IconsIds { get; }
        public GroupsIconComparerInfo[] IconComparerInfos { get; }
        public int MinScatters { get; }
        public int MaxScatters { get; }
        public Dictionary<int, int> ExtraFreeSpinsScatterValueMap { get; }
        public string ExtraFreeSpinsFeatureId { get; }
        public Dictionary<int, PersonalJackpotKeysDto> PersonalJackpotKeysByMachineId { get; }
    }
}
