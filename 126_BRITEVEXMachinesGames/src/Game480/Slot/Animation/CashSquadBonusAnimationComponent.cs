/*
 * Shapes the bonus-spin animation sequence by overriding three hooks of the data-driven bonus
 * base. After general win lines it starts two named features, then plays the inherited sequence,
 * all in series. The bonus-to-free-spin transition plays nothing. Before win lines, the "Expanding
 * Wild" "Start Set" animation is bracketed by disabling and re-enabling the cheat area.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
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
    public class CashSquadBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        public CashSquadBonusAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine)
        {
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            // Steps run one after another in the order added, so both StartFeatureAction steps are
            // issued before the inherited after-win-lines animation begins; reordering them
            // changes when the base animation plays.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto)
                .AddAction(new StartFeatureAction("CashSquadMultiPopupFeatureId", 0, GameEnvironment.SlotEventDispatcher, null))
                .AddAction(new StartFeatureAction("CashSquadFeatureQueueId", 0, GameEnvironment.SlotEventDispatcher, null))
                .AddAction(base.GetFeatureAnimationAfterGeneralWinLines());
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildBonusToBeginFreeSpinAnimation(
            SpinResponseEx currentResponse,
            SpinResponseEx previousResponse)
        {
            // Both responses are ignored, so the bonus-to-free-spin transition has no animation of
            // its own.
            return new EmptyIntervalAction();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Disabling the cheat area first and re-enabling it last keeps it unavailable for the
            // whole Start Set animation; without the final step the area would stay disabled
            // afterwards.
            builder.Add(new RunCommandAction(
                new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea)));
            builder.Add(new GetFeatureAnimationCommand(
                    FeaturesEventDto,
                    "Expanding Wild",
                    "Start Set")
                .GetCommandResult());
            builder.Add(new RunCommandAction(
                new EnableBottomPanelCommand(null, MachinesEventAggregator.EnableChaetArea)));

            return builder.Build();
        }
    }
}
