/*
 * Adjusts the regular-spin animation sequence. Before win lines, the "Expanding Wild" "Start Set"
 * animation plays between disabling and re-enabling the cheat area. After general win lines, one
 * named popup feature is started before the inherited animation runs in series.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game480.Slot.Animation
{
    public class CashSquadRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponent
    {
        public CashSquadRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The action only resumes the state machine, so the bonus-to-idle transition shows no
            // animation and lastResponse is ignored.
            GameEnvironment.GameStateMachine.BonusToIdle.SetLazyAnimation(
                lastResponse => new FuncIntervalAction(() => StateMachine.Resume()));
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // This plays without first checking whether any feature is available.
            return new SeriesAction(
                new RunCommandAction(new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea)),
                new GetFeatureAnimationCommand(FeaturesEventDto, "Expanding Wild", "Start Set").GetCommandResult(),
                new RunCommandAction(new EnableBottomPanelCommand(null, MachinesEventAggregator.EnableChaetArea)));
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            // Only the multi popup feature is started before the base animation; the bonus
            // component also starts the feature queue.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAction(new StartFeatureAction("CashSquadMultiPopupFeatureId", 0, GameEnvironment.SlotEventDispatcher, null))
                .AddAction(base.GetFeatureAnimationAfterGeneralWinLines());
            return builder.Build();
        }
    }
}
