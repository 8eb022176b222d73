/*
 * Installs the Cash Creatures action plan builder into GameEnvironment during initialization, with
 * an empty animation name, a wild enumerator sized by Params.WildSize and the slot state, which
 * the builder checks to skip stopping start-spin sounds in free spins and gift free spins.
 */
using BRITEVEX.Machines.Slots.Components;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Games.Game049.Slot
{
    class CashCreaturesActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        protected override void OnInitialize()
        {
            GameEnvironment.ActionPlanBuilder = new CashCreaturesActionPlanBuilder(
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
                new BaseWildEnumerator(Params.WildSize),
                GameEnvironment.SlotState);
        }
    }
}
