/*
 * Variant of the anticipator component that builds AnimatedTransitionsAnticipatorActivator
 * instances for the "anticipators" and "anticipators_bg" containers and combines the first two
 * into a composite activator. It keeps the activators in a list so that OnStart can attach each
 * one to the reel engine's stop and accelerate events and to the ImmediatelyStop state, and OnStop
 * can detach them again.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    class AnimatedTransitionsAnticipatorActivatorComponent : AnticipatorActivatorComponent
    {
        /// <summary>
        /// Index 0 holds the foreground activator and index 1 the background one;
        /// CreateAnticipatorActivator fills the list and OnStart and OnStop iterate it.
        /// </summary>
        protected readonly List<AnimatedTransitionsAnticipatorActivator> Activators = new List<AnimatedTransitionsAnticipatorActivator>();
        
        protected override IReelAnimationActivator CreateAnticipatorActivator(AbstractNode rootScene)
        {
            var convention = new AnimatedTransitionsNameConvention(GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons);
            AnticipatorsContainer = rootScene.BfSearch("anticipators");
            AnticipatorsBgContainer = rootScene.BfSearch("anticipators_bg");
            Activators.Add(new AnimatedTransitionsAnticipatorActivator(AnticipatorsContainer, Params.SlotColumns, convention));
            Activators.Add(new AnimatedTransitionsAnticipatorActivator(AnticipatorsBgContainer, Params.SlotColumns, convention));
            return new CompositeReelAnimationActivator(Activators[0], Activators[1]);
        }

        protected override void OnStart()
        {
            foreach (var activator in Activators)
            {
                // Each reel stop is reported through SetActivatedReel, reel acceleration calls
                // ResetActivatedReels, and entering ImmediatelyStop calls SetImmediatelyStop.
                GameEnvironment.ReelEngine.ReelStoped += activator.SetActivatedReel;
                GameEnvironment.ReelEngine.ReelAccelerated += activator.ResetActivatedReels;
                StateMachine.ImmediatelyStop.Entered += activator.SetImmediatelyStop;
            }
        }

        protected override void OnStop()
        {
            foreach (var activator in Activators)
            {
                // The same handlers are removed so that the activators stop reacting once the
                // component is stopped.
                GameEnvironment.ReelEngine.ReelStoped -= activator.SetActivatedReel;
                GameEnvironment.ReelEngine.ReelAccelerated -= activator.ResetActivatedReels;
                StateMachine.ImmediatelyStop.Entered -= activator.SetImmediatelyStop;
            }
        }
    }
}
