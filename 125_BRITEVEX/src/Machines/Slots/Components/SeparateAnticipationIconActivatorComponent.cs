/*
 * Builds the anticipation activator from the anticipation icon list in the game config. On start
 * it gives the environment's activator the reel engine, which that activator uses to look up
 * icons.
 */
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class SeparateAnticipationIconActivatorComponent : AnticipatorActivatorComponent
    {
        protected override IReelAnimationActivator CreateAnticipatorActivator(Monosyne.Scene.V3.AbstractNode rootScene)
        {
            return new SeparateAnticipationIconActivator(GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons);
        }

        protected override void OnStart()
        {
            GameEnvironment.AnticipatorActivator.Engine = GameEnvironment.ReelEngine;
        }
    }
}
