/*
 * Installs KissVampireActionPlanBuilder as the game's action plan builder, wiring it to the shared
 * reel engine, line and icon models, the activators, and a video activator on the "big_video"
 * node.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game305.Slot
{
    internal class KissVampireActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        protected override void OnInitialize()
        {
            // The block video plays in the scene's "big_video" control node, through its state
            // machine.
            var superStackActivator = new KissVampireBigVideoActivator(GameEnvironment.RootScene.FindById<Monosyne.Scene.V3.ControlNode>("big_video"), GameEnvironment.ReelEngine);
            GameEnvironment.ActionPlanBuilder = new KissVampireActionPlanBuilder(GameEnvironment.ReelEngine,
                GameEnvironment.SlotEventDispatcher,
                GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject,
                string.Empty,
                GameEnvironment.AnticipatorActivator,
                GameEnvironment.WildActivator,
                GameEnvironment.FeatureActivator,
                Params.WildIcons,
                Params.ScatterIcons,
                new global::ReelsEngine.BaseWildEnumerator(1),
                superStackActivator, Params, GameEnvironment.IconModel, GameEnvironment.RootScene);
        }
    }
}
