/*
 * Variant of the sticky-icons action source whose new sticky entities use the stopped icon's index
 * shifted by a fixed offset, while all sets except creation behave as in the base class.
 */
using Monosyne.Entities;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.StickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources
{
  class StickyIconsListFeatureActionSource : StickyIconsFeatureActionSource
  {
    private readonly int _stickyIconIndexOffset;

    /// <summary>
    /// Only inWinlines reaches the base, so the base sticky and hiding indices stay at -1.
    /// </summary>
    public StickyIconsListFeatureActionSource(int stickyIconIndexOffset = 10000,  bool inWinlines = true) : base(inWinlines)
    {
      _stickyIconIndexOffset = stickyIconIndexOffset;
    }

    protected override Entity CreateStickyIconEntity(StickyIconsCombinationInfo stickyIconsCombinationInfo)
    {
      // Example: stopped icon 3 with the default offset 10000 gives sticky icon index 10003.
      int iconIndex = GetStoppedIconIndex(stickyIconsCombinationInfo) + _stickyIconIndexOffset;
      return _reelEngines[stickyIconsCombinationInfo.ReelLinePositionIconInfo.GameFieldIndex].CreateStickyIconEntity(stickyIconsCombinationInfo.ReelLinePositionIconInfo.ReelIndex, stickyIconsCombinationInfo.ReelLinePositionIconInfo.LineIndex, iconIndex);
    }
  }
}
