// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent is
// used here but not held by this program: the multi-engine machine's icon models, one an engine of the reel config; the icon
// model component of a multi-engine machine (the machines' component lists replace the divided one by it). The icons and sounds
// scenes are loaded as the icon model component loads them; each engine's model is made by the factory a machine sets (with the
// engine's symbols), else as the icon model component makes the game's; the first is the game's.
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconModelComponent : DividedIconModelComponent
    {
        public MultiEngineIconModelComponent() { }

        public MultiEngineIconModelComponent(MultiEngineReelConfigComponent configComponent)
        {
            ConfigComponent = configComponent;
        }

        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        /// <summary>One icon model an engine (none before Initialize).</summary>
        public virtual IReadOnlyList<IIconModel> IconModels { get; set; }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            var enginesCount = ConfigComponent?.EnginesCount ?? 1;
            IconModels = Enumerable.Range(0, enginesCount).Select(CreateEngineIconModel).ToList();
            GameEnvironment.IconModel = IconModels[0];
        }

        /// <summary>The engine's icon model: by the machine's factory with the engine's symbols, else as the game's is made.</summary>
        protected virtual IIconModel CreateEngineIconModel(int engineIndex)
        {
            var slotParams = ConfigComponent?.SlotsParams?.ElementAtOrDefault(engineIndex);
            if (IconModelFactory != null && slotParams != null)
                return IconModelFactory.Create(slotParams.Symbols, slotParams.LongIcons, GameEnvironment.Icons, GameEnvironment.Sounds);
            return CreateIconModel(GameEnvironment.Icons, GameEnvironment.Sounds);
        }
    }
}
