/*
 * Builds this game's respin view model from the current server response. It reads the start flag,
 * remaining and total respins, and the number of counter icons on the reels, capped at five. It
 * also derives whether this spin plays a random grab sound, which happens on every third respin.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Games.Game487.Slot.RespinFeature.Dto;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.RespinFeature
{
  internal class HappyLionCrackItRespinFeatureDataBuilder : CashSlotRespinFeatureDataBuilder
  {
    public HappyLionCrackItRespinFeatureDataBuilder()
      : base(false)
    {
    }

    public override IFeatureModelDto CustomCalculateModelDto(
      IResponseFeatureContext featureContext)
    {
      bool isStart = featureContext.CurrentResponse.Respin.NextSpinWillBeFirstRespin;
      int respinLeft = featureContext.CurrentResponse.Respin.RespinLeft;
      int totalRespinAmount = featureContext.CurrentResponse.Respin.TotalRespinAmount;
      // Counts every icon on screen whose IconId appears in RespinsCounterFastCashIndexes;
      // duplicate positions of the same id each count.
      int triggerRespinsCount = featureContext.CurrentResponse.Icons.Where<BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo>(i => ((IEnumerable<int>) HappyLionCrackItConstants.RespinsCounterFastCashIndexes).Contains<int>(i.IconId)).Count<BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo>();
      // Capped at 5, so seven matching icons still report 5.
      if (triggerRespinsCount > 5)
        triggerRespinsCount = 5;
      // With a total of 9 and 6 left, 3 respins have been used and 3 % 3 is 0, so the sound plays;
      // with 7 left, 2 % 3 is 2, so it does not. When none have been used the result is also 0, so
      // the start check alone suppresses the sound then.
      bool isPlayRandomSound = !isStart && (totalRespinAmount - respinLeft) % 3 == 0;
      var indexReelForUpdateCounter = this.GetIndexesReelForUpdateCounter(featureContext);
      return (IFeatureModelDto) new HappyLionCrackItRespinFeatureModelDto(isStart, respinLeft, isPlayRandomSound, indexReelForUpdateCounter, triggerRespinsCount);
    }
  }
}
