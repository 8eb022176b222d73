/*
 * Builds this game's win-line combination feature from its own parts. For each engine it makes a
 * data builder that records fully wild reels, and it adds a resource monitor for the wild-cover
 * scene and the action source that animates those covers. The configuration is kept and handed to
 * each part, and the other constructor arguments go to the base unchanged.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination;
using BRITEVEX.Machines.Slots.Games.Common.Features.WinLineCombination.Contract;
using BRITEVEX.Machines.Networking.Infos;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game510.Slot.WinWays
{
  public class WickedHeistMultiEngineWinLineCombinationFeatureSet : MultiEngineWinLineCombinationFeatureSet
  {
    private readonly ISlotComponents510Configuration _configuration;

    public WickedHeistMultiEngineWinLineCombinationFeatureSet(WinLinesMapping[] winLinesMapping, ISlotComponents510Configuration configuration,
      IIconsProvider iconsOnGeneralWin = null, int[] specialIconsWithSound = null, int enginesCount = 1,
      IWinLineCombinationFilter filter = null, IComparer<CombinationInfo> sorter = null, bool withJoints = true) :
      base(winLinesMapping, iconsOnGeneralWin, specialIconsWithSound, enginesCount, filter, sorter, withJoints)
    {
      _configuration = configuration;
    }

    protected override FeatureDataBuilderBase CreateCombinationFeatureDataBuilder(int engine)
    {
      // Makes one data builder per engine index from that engine's WinLinesMapping entry; an index
      // past the array length throws IndexOutOfRangeException.
      return new WickedHeistWinLineCombinationDataBuilder(
        IconsOnGeneralWin, _configuration, WinLinesMapping[engine], engine, Filter, Sorter, WithJoints);
    }

    protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
    {
      // Watches WildCoversPath, the same path the action source loads its overlays from.
      return new SimpleResourceMonitor(_configuration.WildCoversPath);
    }

    protected override FeatureActionSourceBase CreateCombinationFeatureActionSource()
    {
      return new WickedHeistDefaultWinLinesFeatureActionSource(_configuration);
    }
  }
}
