// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineAnimIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.AnimIconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Contract.IIconRenderObjectComponent
    {
        public MultiEngineAnimIconRenderObjectComponent(global::Monosyne.Game game) : base(game) { }
        /// <summary>Each engine's animated-icon render object, by engine index.</summary>
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> AnimIconRenderObjects { get; set; }

        /// <summary>Each engine's icon comparer factory, by engine index, as the machines set them.</summary>
        protected readonly global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory> IconComparerFactories =
            new global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory>();

        public virtual void SetIconComparerFactory(int engineIdx, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory iconComparerFactory) =>
            IconComparerFactories[engineIdx] = iconComparerFactory;
    }
}
