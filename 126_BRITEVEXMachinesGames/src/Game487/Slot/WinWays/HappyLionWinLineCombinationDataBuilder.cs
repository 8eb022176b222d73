/*
 * Rewrites win-line combinations that contain a WildIconId icon. It takes the response's
 * combinations for this game field and corrects their line ids, then applies the optional filter
 * and sorter. For each line containing a wild, it builds a replacement in which the wild's reel
 * holds wilds on rows 0 to 2, followed by the line's non-wild icons. Replacements are collected by
 * line index and written back into the array only after all lines have been scanned. Lines without
 * a wild are returned as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Networking.Infos;
using NreCombinationInfo = BRITEVEX.GameNRE.Model.NreCombinationInfo;

namespace BRITEVEX.Machines.Games.Game487.Slot.WinWays
{
    public class HappyLionWinLineCombinationDataBuilder : WinLineCombinationDataBuilder
    {
        private const int WildIconId = 3;

        public HappyLionWinLineCombinationDataBuilder(IIconsProvider iconsOnGeneralWin,
            WinLinesMapping? winLinesMapping = null, int gameFieldIndex = 0,
            IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true)
            : base(iconsOnGeneralWin, winLinesMapping, gameFieldIndex, filter, sorter, withJoints)
        {
        }

        protected override CombinationInfo[] GetWinLines(IResponseFeatureContext featureContext)
        {
            var lines = featureContext.CurrentResponse.Combination.GetAll().ByGameFields(GameFieldIndex)
                .Select(CorrectLineIdByGameField)
                .ToArray();

            if (Filter != null)
            {
                lines = lines.Where(l => Filter.Filter(l, SlotParams)).ToArray();
            }

            if (Sorter != null)
            {
                // Array.Sort reorders the lines in place, so the indices used below refer to the
                // sorted order.
                Array.Sort(lines, Sorter);
            }

            // Each dictionary maps one line index to one replacement combination.
            List<Dictionary<int, CombinationInfo>> data = new List<Dictionary<int, CombinationInfo>>();

            for (var i = 0; i < lines.Length; ++i)
            {
                var noWildIconsAreOnTheWinLine = NoWildIconsPresentOnTheWinLine(lines, i);
                if (noWildIconsAreOnTheWinLine)
                    continue;

                var wildIcons = GetWildIcons(lines, i);

                // One replacement is built per wild icon. When a line has several wilds, all of
                // them are built from the unmodified line.
                foreach (var wild in wildIcons)
                {
                    var newIcons = new List<ReelLinePositionIconInfo>();
                    
                    CreateNewCombinations(newIcons, wild, lines, i, data);
                }
            }
            
            // Entries are applied in the order they were added, so when one index has several
            // replacements, the one built for the last wild is kept.
            ReplaceWinLineCombinationsWithNewOnes(data, lines);
            
            return lines;
        }
        
        private IEnumerable<ReelLinePositionIconInfo> GetWildIcons(CombinationInfo[] winLines, int i)
        {
            return winLines[i].Icons.Where(icon => icon.IconId == WildIconId);
        }
        
        private bool NoWildIconsPresentOnTheWinLine(CombinationInfo[] winLines, int i)
        {
            return winLines[i].Icons.All(icon => icon.IconId != WildIconId);
        }

        private void ReplaceWinLineCombinationsWithNewOnes(List<Dictionary<int, CombinationInfo>> data,
            CombinationInfo[] winLines)
        {
            foreach (var pair in data.SelectMany(dictionary => dictionary))
            {
                winLines[pair.Key] = pair.Value;
            }
        }

        private void CreateNewCombinations(List<ReelLinePositionIconInfo> newIcons, IIconLocation wild,
            IReadOnlyList<CombinationInfo> winLines, int index, ICollection<Dictionary<int, CombinationInfo>> data)
        {
            var dict = new Dictionary<int, CombinationInfo>();
            
            for (var i = 0; i < 3; i++)
            {
                // The position index is the reel plus five times the row; for a wild on reel 2
                // this gives 2, 7 and 12 for rows 0, 1 and 2.
                newIcons.Add(new ReelLinePositionIconInfo(wild.ReelIndex, i, wild.ReelIndex + 5 * i, WildIconId, 0));
            }
            
            // Non-wild icons keep their original order after the three wilds, and the line's
            // original wild icons are dropped.
            foreach (var icon in winLines[index].Icons)
            {
                if (icon.IconId != WildIconId)
                    newIcons.Add(icon);
            }
            
            // The new combination keeps the original line's id and line id.
            var newCombination = new CombinationInfo(new NreCombinationInfo { id = winLines[index].Id, lineId = winLines[index].LineId }, newIcons);
            
            dict.Add(index, newCombination);
            data.Add(dict);
        }
    }
}
