/*
 * On initialization, installs a LovePandaActionPlanBuilder as the environment's action plan
 * builder. It is wired from the environment's engine, dispatcher, line and activator services and
 * the game's icon parameters.
 */
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using Core.Infra.Components;

namespace BRITEVEX.Machines.Games.Game265.Slot
{
    internal class LovePandaActionPlanBuilderComponent : RegularWildActionPlanBuilderComponent
    {
        protected override void OnInitialize()
        {
            // An empty animation name is passed. A new BaseWildEnumerator sized by Params.WildSize
            // is created on each initialization.
            GameEnvironment.ActionPlanBuilder = new LovePandaActionPlanBuilder(GameEnvironment.ReelEngine, GameEnvironment.SlotEventDispatcher, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, string.Empty, GameEnvironment.AnticipatorActivator, GameEnvironment.WildActivator, GameEnvironment.FeatureActivator, Params.WildIcons, Params.ScatterIcons, new BaseWildEnumerator(Params.WildSize));
        }
    }
}
