// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent is
// used here but not held by this program: the multi-engine machine's icon models, one an engine of the reel config, made on
// Initialize from the machine's icons and sounds scenes (slot/icons/icons.object, slot/sounds/sounds.object) by the factory a
// machine sets (else the default icon model over MaxIconCount icons) with each engine's symbols; the first is the game's.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.PickBonus;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconModelComponent : SlotComponentBase
    {
        private const string IconsPath = "slot/icons/icons.object";
        private const string SoundsPath = "slot/sounds/sounds.object";

        protected IIconModelFactory IconModelFactory;

        public MultiEngineIconModelComponent() { }

        public MultiEngineIconModelComponent(MultiEngineReelConfigComponent configComponent)
        {
            ConfigComponent = configComponent;
        }

        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        /// <summary>One icon model an engine (none before Initialize).</summary>
        public virtual IReadOnlyList<IIconModel> IconModels { get; set; }

        public int MaxIconCount { get; set; } = 33;

        public virtual void SetIconModelFactory(IIconModelFactory iconModelFactory) => IconModelFactory = iconModelFactory;

        protected override void OnLoad()
        {
            Resources.Build(IconsPath, () => ResourceUtils.CreateAndInitializeExt(SceneFactory, IconsPath));
            Resources.Build(SoundsPath, () => ResourceUtils.CreateAndInitializeExt(SceneFactory, SoundsPath));
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            GameEnvironment.Icons = Resources.Get(IconsPath) as ContainerNode ?? GameEnvironment.Icons;
            GameEnvironment.Sounds = Resources.Get(SoundsPath) as ContainerNode ?? GameEnvironment.Sounds;
            if (GameEnvironment.Sounds != null && GameEnvironment.Sounds.Parent == null)
                GameEnvironment.RootScene?.AddChild(GameEnvironment.Sounds);
            var enginesCount = ConfigComponent?.EnginesCount ?? 1;
            IconModels = Enumerable.Range(0, enginesCount).Select(CreateIconModel).ToList();
            GameEnvironment.IconModel = IconModels[0];
        }

        /// <summary>The engine's icon model: by the machine's factory with the engine's symbols, else the default one.</summary>
        protected virtual IIconModel CreateIconModel(int engineIndex)
        {
            var slotParams = ConfigComponent?.SlotsParams?.ElementAtOrDefault(engineIndex) ?? Params;
            if (IconModelFactory != null)
                return IconModelFactory.Create(slotParams?.Symbols ?? new List<Symbol>(), slotParams?.LongIcons ?? new List<LongIcon>(),
                    GameEnvironment.Icons, GameEnvironment.Sounds);
            return new DefaultIconModel(GameEnvironment.Icons, GameEnvironment.Sounds,
                IconModelFactoryUtils.CreateDefaultIconNameConvention(), maxIconsCount: MaxIconCount);
        }

        protected override void OnDispose()
        {
            GameEnvironment.Sounds?.Parent?.RemoveChild(GameEnvironment.Sounds);
            base.OnDispose();
        }
    }
}
