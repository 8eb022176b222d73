/*
 * Free-spin animation component that keeps every inherited behaviour except the scatter animation.
 * It replaces that animation with an EmptyIntervalAction, so no scatter animation plays during
 * free spins.
 */
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot.Animations
{
    internal class XinFuFreespinAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        public XinFuFreespinAnimationComponent(MultiEngineReelConfigComponent configComponent, MultiEngineReelEngineComponent reelEngineComponent, MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, MultiEngineLineModelComponent lineModelComponent, MultiEngineLineRendererComponent lineRendererComponent, MultiEngineResponseHolderComponent responseHolder) : base(configComponent, reelEngineComponent, anticipatorActivatorComponent, lineModelComponent, lineRendererComponent, responseHolder)
        {
        }

        /// <summary>
        /// The action plan still receives an action object at this point, whatever the response
        /// holds, but that action does nothing.
        /// </summary>
        protected override AbstractIntervalAction CreateScatterAnimation(BaseActionPlanBuilder apb, SpinResponseEx r)
        {
            return new EmptyIntervalAction();
        }
    }
}
