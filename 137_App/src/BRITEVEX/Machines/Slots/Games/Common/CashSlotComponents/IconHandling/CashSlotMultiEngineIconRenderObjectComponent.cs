// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling.CashSlotMultiEngineIconRenderObjectComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.IconHandling
{
    public partial class CashSlotMultiEngineIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Contract.IIconRenderObjectComponent
    {
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector.ICashReelsModeIdSelector CashReelsModeIdSelector { get; set; }
        public CashSlotMultiEngineIconRenderObjectComponent() { }
        public virtual void AddReelEngine(int index, dynamic engine) { }
        public CashSlotMultiEngineIconRenderObjectComponent(dynamic game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent) { }
        public virtual dynamic IconRenderObject(int index) => default;
        /// <summary>Each engine's icon comparer factory, by engine index, as the machines set them.</summary>
        protected readonly global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory> IconComparerFactories =
            new global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory>();

        public virtual void SetIconComparerFactory(int engineIdx, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory iconComparerFactory) =>
            IconComparerFactories[engineIdx] = iconComparerFactory;
    }
}
