// Stand-in written from the program's callers: machine 444's win-line feature set (BRITEVEX.Machines.Games.Game444.Slot.WinLine.MyDearPuppyReelWinLinesFeatureSet) is not in the tree;
// the plain multi-engine win-line combination feature set, built with the arguments its callers pass.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Games.Game444.Slot.WinLine
{
    public class MyDearPuppyReelWinLinesFeatureSet : MultiEngineWinLineCombinationFeatureSet
    {
        public MyDearPuppyReelWinLinesFeatureSet(WinLinesMapping[] winLinesMapping, IIconsProvider iconsOnGeneralWin = null, int[] specialIconsWithSound = null,
            int enginesCount = 1, IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true)
            : base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter, withJoints)
        {
        }
    }
}
