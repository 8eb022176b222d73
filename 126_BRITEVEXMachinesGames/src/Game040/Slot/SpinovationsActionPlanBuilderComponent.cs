/*
 * Installs the Spinovations action plan builder into GameEnvironment during initialization, wiring
 * it with the engine, line model and renderer, the three activators and the wild and scatter icon
 * lists from the slot parameters. The scatter minigame component arrives through the constructor
 * and is handed to the builder, which starts the minigame after scatter line animations.
 */
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    class SpinovationsActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        private readonly SpinovationsScatterMinigameComponent _minigameComponent;
        public SpinovationsActionPlanBuilderComponent(SpinovationsScatterMinigameComponent minigameComponent)
        {
            _minigameComponent = minigameComponent;
        }

        protected override void OnInitialize()
        {
            GameEnvironment.ActionPlanBuilder = new SpinovationsActionPlanBuilder(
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
                new BaseWildEnumerator(1), _minigameComponent);
        }
    }
}
