/*
 * Respin view model that adds the trigger icon count to the base respin fields. The data builder
 * caps this count at five, and the action source shows it in its own text box.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;

namespace BRITEVEX.Machines.Games.Game487.Slot.RespinFeature.Dto
{
  internal class HappyLionCrackItRespinFeatureModelDto : CashSlotRespinFeatureModelDto
  {
    public readonly int TriggerRespinsCount;

    public HappyLionCrackItRespinFeatureModelDto(
      bool isStart,
      int respinCount,
      bool isPlayRandomsound,
      List<int> indexesReelForUpdateCounter,
      int triggerRespinsCount)
      : base(isStart, respinCount, isPlayRandomsound, indexesReelForUpdateCounter)
    {
      this.TriggerRespinsCount = triggerRespinsCount;
    }
  }
}
