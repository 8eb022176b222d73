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
      int respinLeft1 = featureContext.CurrentResponse.Respin.RespinLeft;
      int totalRespinAmount = featureContext.CurrentResponse.Respin.TotalRespinAmount;
      // Counts the visible icons whose id is in RespinsCounterFastCashIndexes, capped at 5.
      int num1 = featureContext.CurrentResponse.Icons.Where<BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo>((System.Func<BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo, bool>) (i => ((IEnumerable<int>) HappyLionCrackItConstants.RespinsCounterFastCashIndexes).Contains<int>(i.IconId))).Count<BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo>();
      if (num1 > 5)
        num1 = 5;
      int triggerRespinsCount = num1;
      // The sound plays on every third respin played, but never on the first; for example, total 9
      // and left 6 gives 3 played, so it plays.
      bool flag = !isStart && (totalRespinAmount - respinLeft1) % 3 == 0;
      var indexReelForUpdateCounter = this.GetIndexesReelForUpdateCounter(featureContext);
      int respinCount = respinLeft1;
      return (IFeatureModelDto) new HappyLionCrackItRespinFeatureModelDto(isStart, respinCount, flag, indexReelForUpdateCounter, triggerRespinsCount);
    }
  }
}
