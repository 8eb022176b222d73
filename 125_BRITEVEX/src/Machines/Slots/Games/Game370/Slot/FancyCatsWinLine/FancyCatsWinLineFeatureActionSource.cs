using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsWinLine
{
    class FancyCatsWinLineFeatureActionSource : DefaultWinLinesFeatureActionSource
    {
        /// <summary>
        /// If any framed item has icon id 1, only the first such item is animated, with the second
        /// flag false. Otherwise the first item is animated with all flags true.
        /// </summary>
        protected override AbstractIntervalAction GetSpecialFramedWinLinesAnimation(WinLineDto winLineDto)
        {
            //check if we have at least one wild wayslineig, and play only it. We need to show only wilds if we have combined wayslines
            foreach (var animationLinesDataItem in winLineDto.AnimationFramedLinesDataItems)
            {
                if (GetWinLineIconId(animationLinesDataItem) == 1)
                    return GetFramedWinLinesAnimation(winLineDto, animationLinesDataItem, true, false, true);
            }

            // Throws if AnimationFramedLinesDataItems is empty.
            return GetFramedWinLinesAnimation(winLineDto, winLineDto.AnimationFramedLinesDataItems[0], true, true, true);
        }
    }
}
