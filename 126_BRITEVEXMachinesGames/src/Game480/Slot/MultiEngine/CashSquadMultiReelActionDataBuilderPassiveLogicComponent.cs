/*
 * Adjusts how reel actions are built for this game's multi-engine reels. It maps the first reel
 * icon value to one of the per-engine Fast Cash feature models. On the big-icon engine, the reels
 * in the freeze list are neither started when the next spin is a free spin nor stopped during a
 * free spin, and all other cases defer to the base rules.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiEngine
{
  using System.Linq;
  using Slots.Components.MultiEngine;
  using Slots.Components.DefaultReelsEngine;
  using Slots.Games.Common.CashSlotComponents.ReelsActions;
  using Slots.Games.Common.Features.Dto.FastCash;
  using Slots.Games.Common.Features.Dto.MultiEngine;

  internal class CashSquadMultiReelActionDataBuilderPassiveLogicComponent : CashSlotMultiReelActionDataBuilderPassiveLogicComponent
  {
    public CashSquadMultiReelActionDataBuilderPassiveLogicComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent, MultiEngineReelConfigComponent multiEngineReelConfigComponent, MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase, MultiEngineIconModelComponent multiEngineIconModelComponent) : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase, multiEngineIconModelComponent)
    {
    }

    protected override FastCashFeatureModelDto GetFastCashFeatureDto(int[] reelIcons)
    {
      const int modifyRate = 100;
      var index = 0;
      // Picks the bucket of 100 that holds the first icon value: 1..100 gives index 0, 101..200
      // gives index 1, and so on up to 1101..1200, which gives 11. A value of 250 gives index 2,
      // and values of 0 or less, or above 1200, keep index 0.
      for (var rate = 0; rate < 12; rate++)
      {
        if (rate * modifyRate < reelIcons[0] && reelIcons[0] <= (rate + 1) * modifyRate)
        {
          index = rate;
        }
      }

      var dtos = ((MultiEngineDto<FastCashFeatureModelDto>)FeaturesEventDto.GetFeatureBuilderInfo("Fast Cash").FeatureModelDto).Dtos;
      // When no Fast Cash model exists at that index, the first non-null one is used, and First
      // throws if every entry is null.
      if (dtos[index] != null)
      {
        return dtos[index];
      }

      return dtos.First(f => f != null);
    }

    protected override bool ShouldStartReel(int reel)
    {
      // Starting is decided by whether the next spin will be a free spin, while stopping uses
      // IsFreeSpin, which looks at the spin just played or a first free spin that opens with a
      // respin.
      if (CurrentResponse.Spin.NextSpinWillBeFreeSpin && IsBigIconEngine())
      {
        return !CashSquadConstants.FreezeReelIndexes.Contains(reel);
      }

      return base.ShouldStartReel(reel);
    }

    protected override bool ShouldStopReel(int reel)
    {
      if (IsFreeSpin() && IsBigIconEngine())
      {
        return !CashSquadConstants.FreezeReelIndexes.Contains(reel);
      }

      return base.ShouldStopReel(reel);
    }

    private bool IsFreeSpin()
    {
      var spinData = CurrentResponse.Spin;
      return spinData.WasFreeSpin || spinData.WasFreeSpinsLastRound
        || (spinData.NextSpinWillBeFirstFreeSpin && CurrentResponse.Respin.NextSpinWillBeFirstRespin);
    }

    private bool IsBigIconEngine()
    {
      return CashSquadConstants.EngineByFsModeId[CurrentResponse.Spin.FreeSpinsModeId] == 6;
    }
  }
}
