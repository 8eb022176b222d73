// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent is used here but not held by this program.
// One animated-icon render object an engine of the machine's reel config, at the engine's slot_start_N under its
// anim_icons_holder_N (as the icon render objects); the first is the game's.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineAnimIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.AnimIconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Contract.IIconRenderObjectComponent
    {
        private readonly MultiEngineReelConfigComponent _configComponent;

        public MultiEngineAnimIconRenderObjectComponent(global::Monosyne.Game game) : base(game) { }
        public MultiEngineAnimIconRenderObjectComponent(global::Monosyne.Game game, MultiEngineReelConfigComponent configComponent) : base(game) => _configComponent = configComponent;
        /// <summary>Each engine's animated-icon render object, by engine index.</summary>
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> AnimIconRenderObjects { get; set; }

        /// <summary>Each engine's icon comparer factory, by engine index, as the machines set them.</summary>
        protected readonly global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory> IconComparerFactories =
            new global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory>();

        public virtual void SetIconComparerFactory(int engineIdx, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory iconComparerFactory) =>
            IconComparerFactories[engineIdx] = iconComparerFactory;

        protected override void OnInitialize()
        {
            AnimIconRenderObjects = MultiEngineIconRenderObjectComponent.CreateEngineObjects(_configComponent?.EnginesCount ?? 1, Game, Params, IconComparerFactories,
                GameEnvironment.RootScene, MultiEngineConstants.AnimIconsHolderTemplate, "anim_icons_holder");
            GameEnvironment.AnimIconRenderObject = AnimIconRenderObjects[0];
        }
    }
}
