/*
 * Overrides the respin feature set's two factory methods so that this game's action source and
 * data builder are used. Both of them work with HappyLionCrackItRespinFeatureModelDto.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game487.Slot.RespinFeature
{
  internal class HappyLionCrackItRespinFeatureSet : CashSlotRespinFeatureSet
  {
    public HappyLionCrackItRespinFeatureSet()
      : base(false)
    {
    }

    protected override FeatureActionSourceBase CreateFeatureActionSource()
    {
      return (FeatureActionSourceBase) new HappyLionCrackItRespinFeatureActionSource();
    }

    protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
    {
      return (FeatureDataBuilderBase) new HappyLionCrackItRespinFeatureDataBuilder();
    }
  }
}
