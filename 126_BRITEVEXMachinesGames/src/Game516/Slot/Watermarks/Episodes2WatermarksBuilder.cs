/*
 * Produces this game's watermark tables. The rule set lists which icon ids count as watermarked
 * for regular and tall symbols, and the map set maps each original icon id to its watermarked id.
 * A watermarked id is the original id plus WatermarksIconsOffset, and both tables are rebuilt from
 * the configuration on every call.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.FakeReels.Models;

namespace BRITEVEX.Machines.Games.Game516.Slot.Watermarks
{
    public class Episodes2WatermarksBuilder
    {
        private ISlotComponents516Configuration _configuration;

        public Episodes2WatermarksBuilder(ISlotComponents516Configuration configuration)
        {
            _configuration = configuration;
        }

        public virtual int GetIconOffsetWatermarked(int index)
        {
            return _configuration.WatermarksIconsOffset + index;
        }

        public virtual Dictionary<SymbolTypes, int[]> GetWatermarksReplaceRuleSet()
        {
            Dictionary<SymbolTypes, int[]> watermarksReplaceRuleSet = new Dictionary<SymbolTypes, int[]>();

            // Regular entries are the two mystery ids themselves, while tall entries are their
            // offset ids. For example, with offset 100 and ids 10 and 11, the tall entries are 110
            // and 111.
            int[] regularWaterMarksSet = new[]
                {_configuration.MysteryRegularIconId, _configuration.MysteryFsIconId};
            watermarksReplaceRuleSet.Add(SymbolTypes.RegularWatermarked, regularWaterMarksSet);

            int[] tallMarksSet = new[]
            {
                GetIconOffsetWatermarked(_configuration.MysteryRegularIconId),
                GetIconOffsetWatermarked(_configuration.MysteryFsIconId)
            };
            watermarksReplaceRuleSet.Add(SymbolTypes.TallWatermarked, tallMarksSet);

            return watermarksReplaceRuleSet;
        }

        public Dictionary<SymbolTypes, Dictionary<int, int>> GetWatermarksReplaceMapSet()
        {
            Dictionary<SymbolTypes, Dictionary<int, int>> watermarksReplaceMapSet =
                new Dictionary<SymbolTypes, Dictionary<int, int>>();

            // The collection initializer calls Add, so equal MysteryRegularIconId and
            // MysteryFsIconId would throw ArgumentException.
            Dictionary<int, int> regularWaterMarksSet = new Dictionary<int, int>
            {
                {_configuration.MysteryRegularIconId, GetIconOffsetWatermarked(_configuration.MysteryRegularIconId)},
                {_configuration.MysteryFsIconId, GetIconOffsetWatermarked(_configuration.MysteryFsIconId)}
            };
            watermarksReplaceMapSet.Add(SymbolTypes.RegularWatermarked, regularWaterMarksSet);

            Dictionary<int, int> tallMarksSet = new Dictionary<int, int>();

            foreach (var tallIconsPair in _configuration.TallIconsMapping)
            {
                // Both the key and the value of each tall mapping get an entry. ContainsKey skips
                // ids already added, so ids shared across pairs do not throw.
                if (!tallMarksSet.ContainsKey(tallIconsPair.Key))
                {
                    tallMarksSet.Add(tallIconsPair.Key, GetIconOffsetWatermarked(tallIconsPair.Key));
                }

                if (!tallMarksSet.ContainsKey(tallIconsPair.Value))
                {
                    tallMarksSet.Add(tallIconsPair.Value, GetIconOffsetWatermarked(tallIconsPair.Value));
                }
            }

            watermarksReplaceMapSet.Add(SymbolTypes.TallWatermarked, tallMarksSet);

            return watermarksReplaceMapSet;
        }
    }
}
