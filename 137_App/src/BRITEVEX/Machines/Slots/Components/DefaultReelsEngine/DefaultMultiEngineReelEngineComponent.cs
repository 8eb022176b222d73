// The default multi-engine reel engine component (BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent),
// written from its callers: the multi-engine reel engine component whose engines take part in a spin as the activity
// detector its machine sets tells (all of them while none is set).
using Monosyne;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public partial class DefaultMultiEngineReelEngineComponent : MultiEngineReelEngineComponent
    {
        public DefaultMultiEngineReelEngineComponent()
        {
        }

        public DefaultMultiEngineReelEngineComponent(Game game, MultiEngineReelConfigComponent configComponent, IMultiEngineIconEnumerator iconEnumeratorComponent, MultiEngineIconRenderObjectComponent iconRenderObjectComponent, MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, IconModelComponent iconModelComponent)
            : base(game, configComponent, iconEnumeratorComponent, iconRenderObjectComponent, animIconRenderObjectComponent, iconModelComponent)
        {
        }

        /// <summary>Which engines take part in a spin; the machine sets it.</summary>
        protected IActivityDetector ActivityDetector { get; private set; }

        public virtual void SetActivityDetector(IActivityDetector activityDetector) => ActivityDetector = activityDetector;

        public override bool WasActiveGameField(int gameFieldId, SpinResponseEx response) =>
            ActivityDetector?.WasActive(gameFieldId, response) ?? base.WasActiveGameField(gameFieldId, response);

        public override bool WillBeActiveGameField(int gameFieldId, SpinResponseEx response) =>
            ActivityDetector?.WillBeActive(gameFieldId, response) ?? base.WillBeActiveGameField(gameFieldId, response);
    }
}
