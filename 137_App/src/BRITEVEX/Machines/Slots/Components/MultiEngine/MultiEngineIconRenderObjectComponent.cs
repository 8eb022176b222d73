// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent is used here but not held by this program.
// One icon render object an engine of the machine's reel config (the engines' reel engines take theirs by index), at the
// engine's slot_start_N under its icons_holder_N, drawn in the order its engine's comparer gives; the first is the game's.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconRenderObjectComponent : global::BRITEVEX.Machines.Slots.Components.IconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.Contract.IIconRenderObjectComponent
    {
        private readonly MultiEngineReelConfigComponent _configComponent;

        public MultiEngineIconRenderObjectComponent(global::Monosyne.Game game) : base(game) { }
        public MultiEngineIconRenderObjectComponent(global::Monosyne.Game game, MultiEngineReelConfigComponent configComponent) : base(game) => _configComponent = configComponent;
        /// <summary>Each engine's icon render object, by engine index.</summary>
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> IconRenderObjects { get; set; }
        /// <summary>Each engine's icon comparer factory, by engine index, as the machines set them.</summary>
        protected readonly global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory> IconComparerFactories =
            new global::System.Collections.Generic.Dictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory>();

        public virtual void SetIconComparerFactory(int engineIdx, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory iconComparerFactory) =>
            IconComparerFactories[engineIdx] = iconComparerFactory;

        protected override void OnInitialize()
        {
            IconRenderObjects = CreateEngineObjects(_configComponent?.EnginesCount ?? 1, Game, Params, IconComparerFactories, GameEnvironment.RootScene, MultiEngineConstants.IconsHolderTemplate, "icons_holder");
            GameEnvironment.IconRenderObject = IconRenderObjects[0];
        }

        /// <summary>Each engine's render object, placed at its slot_start_N and added to its holder (the plain ones where the scene has none).</summary>
        internal static IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> CreateEngineObjects(int count, global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Info.SlotParams slotParams,
            IDictionary<int, global::BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts.IIconComparerFactory> comparers,
            AbstractNode root, string holderTemplate, string plainHolder) =>
            Enumerable.Range(0, count).Select(index =>
            {
                var sceneObject = new IconsSceneObject(game);
                if (comparers.TryGetValue(index, out var comparer))
                    sceneObject.IconDrawOrderComparer = comparer.Create(slotParams);
                var start = root.BfSearch(string.Format(MultiEngineConstants.SlotStartTemplate, index)) ?? root.BfSearch("slot_start");
                sceneObject.TransformModel.Position = start.TransformModel.Position;
                (root.BfSearch<ContainerNode>(string.Format(holderTemplate, index)) ?? root.BfSearch<ContainerNode>(plainHolder)).AddChild(sceneObject);
                return (global::BRITEVEX.ReelsEngine.IReelsIconsObject)sceneObject;
            }).ToList();
    }
}
