// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent is
// used here but not held by this program: the default multi-engine reel engine component (the multi-engine reel engine component: its
// reel engines and their events), holding the pieces its machines build each engine's reel engine from.
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public partial class DefaultMultiEngineReelEngineComponent : MultiEngineReelEngineComponent
    {
        public DefaultMultiEngineReelEngineComponent()
        {
        }

        public DefaultMultiEngineReelEngineComponent(Monosyne.Game game, MultiEngineReelConfigComponent configComponent, IMultiEngineIconEnumerator iconEnumeratorComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent, MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, IconModelComponent iconModelComponent)
        {
            Game = game;
            ConfigComponent = configComponent;
            IconEnumeratorComponent = iconEnumeratorComponent;
            IconRenderObjectComponent = iconRenderObjectComponent;
            AnimIconRenderObjectComponent = animIconRenderObjectComponent;
            IconModelComponent = iconModelComponent;
        }

        protected Monosyne.Game Game { get; }

        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        protected IMultiEngineIconEnumerator IconEnumeratorComponent { get; }

        protected MultiEngineIconRenderObjectComponent IconRenderObjectComponent { get; }

        protected MultiEngineAnimIconRenderObjectComponent AnimIconRenderObjectComponent { get; }

        protected IconModelComponent IconModelComponent { get; }

        /// <summary>Which engines take part in a spin; the machine sets it.</summary>
        protected IActivityDetector ActivityDetector { get; private set; }

        protected virtual ReelEngine CreateReelEngine(int index) => default;

        public virtual IIconModel GetIconModel(int index) => default;

        public virtual void SetActivityDetector(IActivityDetector activityDetector) => ActivityDetector = activityDetector;
    }
}
