/*
 * Win-line DTO that extends the base data with the indexes of reels whose view is made up only of
 * the wild replacement icon. The list reference is stored as given, and consumers treat a null or
 * empty list as no covered reels.
 */
using ReelsEngine;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game510.Slot.WinWays
{
  public class WickedHeistWaysDto : WinLineDto
  {
    public readonly List<int> ReelIndexes;

    public WickedHeistWaysDto(List<int> reelIndexes, AnimationLinesDataItem dtoAnimationAllLinesDataItem,
      IReadOnlyList<AnimationLinesDataItem> dtoAnimationFramedLinesDataItems, string dtoAnimationName,
      LineConfigInfo dtoLineConfigInfo, IReelSoundModel dtoReelSoundModel) :
      base(dtoAnimationAllLinesDataItem, dtoAnimationFramedLinesDataItems, dtoAnimationName, dtoLineConfigInfo, dtoReelSoundModel)
    {
      ReelIndexes = reelIndexes;
    }
  }
}
