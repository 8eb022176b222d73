/*
 * Builds the win-line model for a spin and adds the indexes of reels made up only of the
 * configured wild replacement icon. CustomCalculateModelDto scans the spin's view reels and lets
 * the base build the standard win-line data. It then copies that data into a WickedHeistWaysDto,
 * and the view DTO is the model object itself.
 */
using BRITEVEX.Machines.Games.Game510.Slot.Icon;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Shared.Infra.VisualData;
using BRITEVEX.Machines.Networking.Infos;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.ReelNetAPI;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Games.Game510.Slot.WinWays
{
  public class WickedHeistWinLineCombinationDataBuilder : WinLineCombinationDataBuilder
  {
    private readonly ISlotComponents510Configuration _configuration;

    public WickedHeistWinLineCombinationDataBuilder(IIconsProvider iconsOnGeneralWin, ISlotComponents510Configuration configuration, 
      WinLinesMapping? winLinesMapping = null, int gameFieldIndex = 0, IWinLineCombinationFilter filter = null, 
      IComparer<CombinationInfo> sorter = null, bool withJoints = true) : base(iconsOnGeneralWin, winLinesMapping, gameFieldIndex, filter, sorter, withJoints)
    {
      _configuration = configuration;
    }

    public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
    {
      // Needs the current response to be a SpinResponse; any other type throws
      // InvalidCastException inside GetReelIndex.
      var reelIndexes = GetReelIndex(featureContext, _configuration.WildIconReplacement);
      // If the base result is not a WinLineDto, the as-cast yields null and the next statement
      // throws NullReferenceException.
      var sourceWinLineDto = base.CustomCalculateModelDto(featureContext) as WinLineDto;

      return new WickedHeistWaysDto(reelIndexes, sourceWinLineDto.AnimationAllLinesDataItem, sourceWinLineDto.AnimationFramedLinesDataItems,
        sourceWinLineDto.AnimationName, sourceWinLineDto.LineConfigInfo, sourceWinLineDto.ReelSoundModel);
    }

    public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
    {
      // There is no separate view model: the model DTO is returned as the view DTO, and the cast
      // throws if its type does not implement IFeatureViewDto.
      return (IFeatureViewDto) featureModelDto;
    }

    private List<int> GetReelIndex(IResponseFeatureContext featureContext, int iconId)
    {
      // Keeps a reel's index when its count of iconId equals its length; e.g. view reels
      // [13,13,13,13] and [2,13,13,13] give [0]. An empty reel also matches, since 0 equals 0.
      return ((SpinResponse) featureContext.CurrentResponse).ViewReels
        .Select((item, index) => new
        {
          ReelIcons = item,
          Index = index
        })
        .Where(item => item.ReelIcons.Count(i => i == iconId) == item.ReelIcons.Count)
        .Select(items => items.Index)
        .ToList();
    }
  }
}
