// Stand-in written from the program's callers: the fortune-reel machines' win-line feature set (BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.WinLine.FortuneReelWinLinesFeatureSet)
// is not in the tree; the plain win-line combination feature set, with the icons its callers give.
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.WinLine
{
    public class FortuneReelWinLinesFeatureSet : WinLineCombinationFeatureSet
    {
        public FortuneReelWinLinesFeatureSet(IIconsProvider iconsOnGeneralWin, int[] specialIconsWithSound = null)
            : base(iconsOnGeneralWin, specialIconsWithSound)
        {
        }
    }
}
