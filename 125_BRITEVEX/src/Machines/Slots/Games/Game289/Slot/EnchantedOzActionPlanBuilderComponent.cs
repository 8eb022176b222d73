/*
 * Installs EnchantedOzActionPlanBuilder as the game environment's action plan builder when the
 * component initializes, passing it the environment's reel engine, event dispatcher, line model,
 * line renderer and three activators, plus the wild and scatter icons from the component
 * parameters.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Graph.InputNodes;
// using BRITEVEX.Machines.Slots.Slots.Config; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class EnchantedOzActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        protected override void OnInitialize()
        {
            // The builder keeps the environment objects present at this moment, so they must be
            // set before this component initializes.
            GameEnvironment.ActionPlanBuilder = new EnchantedOzActionPlanBuilder(
                GameEnvironment.ReelEngine,
                GameEnvironment.SlotEventDispatcher,
                GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject,
                string.Empty,
                GameEnvironment.AnticipatorActivator,
                GameEnvironment.WildActivator,
                GameEnvironment.FeatureActivator,
                Params.WildIcons,
                Params.ScatterIcons,
                new global::ReelsEngine.BaseWildEnumerator(1));
        }
    }
}
