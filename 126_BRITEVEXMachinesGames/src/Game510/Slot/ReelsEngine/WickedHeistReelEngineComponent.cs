/*
 * Builds one scatter-aware reel engine for each index of a multi-engine setup. Each engine is
 * given the render objects, icon model, reel config and icon enumerator at its index. It also gets
 * its own scatter detector and shares one slot configuration with the others. SetConfig must be
 * called before the base asks for engines, because CreateReelEngine passes the stored
 * configuration into each engine and detector.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.ReelsEngine
{
    using Monosyne;
    using global::ReelsEngine;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
    using BRITEVEX.Machines.Slots.Components.FakeReels;
    using BRITEVEX.Machines.Slots.Components.MultiEngine;

    internal class WickedHeistReelEngineComponent : DefaultMultiEngineReelEngineComponent
    {
        /// <summary>
        /// Left unset by the constructor and assigned only through SetConfig, so it stays null
        /// until that call.
        /// </summary>
        private ISlotComponents510Configuration _configuration;

        public WickedHeistReelEngineComponent(
            Game game,
            MultiEngineReelConfigComponent configComponent,
            IMultiEngineIconEnumerator iconEnumeratorComponent,
            MultiEngineIconRenderObjectComponent iconRenderObjectComponent,
            MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent,
            IconModelComponent iconModelComponent) :
                base(
                    game,
                    configComponent,
                    iconEnumeratorComponent,
                    iconRenderObjectComponent,
                    animIconRenderObjectComponent,
                    iconModelComponent)
        {
        }

        public void SetConfig(ISlotComponents510Configuration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Each call creates a new detector, so engines never share detector instances, although
        /// they all read the same configuration.
        /// </summary>
        protected override ReelEngine CreateReelEngine(int index)
        {
            return new WickedHeistIconReelEngine(
                Game,
                IconRenderObjectComponent.IconRenderObjects[index],
                AnimIconRenderObjectComponent.AnimIconRenderObjects[index],
                GetIconModel(index),
                ConfigComponent.ReelConfigs[index],
                IconEnumeratorComponent.IconEnumerators[index],
                new WickedHeistScatterIconDetector(GameEnvironment, _configuration),
                _configuration);
        }
    }
}
