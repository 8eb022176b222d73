/*
 * Adapts the cash-slot big-icon cleaning to this game's multi-engine reels. The engine index comes
 * from the current spin's free-spins mode id, and that engine's view reels are cut out of the
 * response's combined view reels. The icons to replace for the big icon are chosen by game field
 * and by the context's big-icon reel list, and delayed free spins count as a start of free spins.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.Icons
{
  using System.Collections.Generic;
  using System.Linq;
  using Linq.Extras;
  using Slots.Components.MultiEngine;
  using Slots.Games.Common.CashSlotComponents.IconHandling;
  using Slots.Games.Common.Features.Dto.Icons;
  using GameNRE.Model;
  using Networking.Model;

  public class CashSquadBigIconCleaningComponent : CashSlotBigIconCleaningComponent
  {
    public CashSquadBigIconCleaningComponent(Monosyne.Game game, MultiEngineReelEngineComponent reelEngineComponent) : base(game, reelEngineComponent)
    {
    }

    protected override List<List<int>> GetEngineViewReels(int engineIndex)
    {
      return ReelEngineComponent.ExtractSubViewReels(engineIndex, CurrentResponse.ViewReels);
    }

    protected override int GetEngineIndex()
    {
      return CashSquadConstants.EngineByFsModeId[CurrentResponse.Spin.FreeSpinsModeId];
    }
    
    /// <summary>
    /// Icons on game field 2 whose reel is in the big-icon reel list are preferred. If none are on
    /// that field, it falls back to icons on those reels from any field, so the result is empty
    /// only when no icon sits on a big-icon reel.
    /// </summary>
    protected override ReelLinePositionIconInfo[] GetIconsToReplaceForBigIcon(int engineIndex, IReadOnlyList<ReelLinePositionIconInfo> icons)
    {
      var withNotExpandedForBigIcon = icons.Where(icon => icon.GameFieldIndex == 2)
        .Where(icon => Context.ReelsIdForBigIcon.IndexOf(icon.ReelIndex) != -1).ToArray();
      if (withNotExpandedForBigIcon.Length == 0)
      {
        withNotExpandedForBigIcon = icons.Where(icon => Context.ReelsIdForBigIcon.IndexOf(icon.ReelIndex) != -1).ToArray();
      }

      return withNotExpandedForBigIcon;
    }

    protected override bool IsNextSpinWillBeFirstFreeSpin(SpinResponseEx currentResponse)
    {
      // The next spin counts as a first free spin either when the server flags it directly or when
      // a spin-triggered, user-targeted delayed-free-spins feature is present.
      var delayedFreeSpinsInfo = currentResponse.FeaturesTrigger.ByTriggerType("SPIN").ByTargetType("USER").
        GetValues<NreDelayedFreeSpinsInfo>(FeaturesType.DelayedFreeSpins).FirstOrDefault();
      return currentResponse.Spin.NextSpinWillBeFirstFreeSpin || delayedFreeSpinsInfo != null;
    }
  }
}
