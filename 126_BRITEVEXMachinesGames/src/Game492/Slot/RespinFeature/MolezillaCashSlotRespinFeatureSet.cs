/*
 * Plugs this game's respin action source and data builder into the common cash-slot respin feature
 * set.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Respins;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game492.Slot.RespinFeature
{
    internal class MolezillaCashSlotRespinFeatureSet : CashSlotRespinFeatureSet
    {
        public MolezillaCashSlotRespinFeatureSet() : base(false) { }

        protected override FeatureActionSourceBase CreateFeatureActionSource() => new MolezillaCashSlotRespinFeatureActionSource();
        
        protected override FeatureDataBuilderBase CreateFeatureDataBuilder() => new MolezillaCashSlotRespinFeatureDataBuilder();
    }
}
