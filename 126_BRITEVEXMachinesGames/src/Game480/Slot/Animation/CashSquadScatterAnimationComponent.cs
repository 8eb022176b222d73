/*
 * Scatter and big-icon animation for the same cash slot. After the general win lines, it starts
 * the multi-popup feature and then the feature queue. A big-icon retrigger is possible only in a
 * pharaon free-spin mode that also awarded additional free spins; in that same case the win-line
 * feature animation is replaced by an empty action. Before win lines, it disables the bottom
 * panel, plays the expanding-wild start sets, and then enables the panel again.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.Animation
{
    using System.Linq;
    // using Machines.MachineStateMachine.Controllers.Events; (a namespace the program does not hold; nothing of it is used here)
    using Machines.Networking.Model;
    using Machines.Slots.Games.Common.ReelActions;
    using Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents.BigIcons;
    using Machines.Slots.Games.Common.Commands;
    using Machines.Slots.Games.Common.Commands.Base;
    using Machines.Slots.Games.Common.Commands.BottomPanel;
    using Machines.Slots.Games.Common.Commands.Predicates;
    using Machines.Slots.Games.Common.Actions;
    using Machines.Slots.Games.Common.Actions.Builders;
    using Machines.Slots.Games.Common.FeatureManager.AbstractAction;
    using Monosyne.Actions.Interval;
    internal class CashSquadScatterAnimationComponent : CashSlotBigIconScatterAnimationComponent
    {
        public CashSquadScatterAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The series builder keeps insertion order, so the popup feature starts before the
            // queue feature.
            builder.AddAction(new StartFeatureAction("CashSquadMultiPopupFeatureId", 0, GameEnvironment.SlotEventDispatcher));
            builder.AddAction(new StartFeatureAction("CashSquadFeatureQueueId", 0, GameEnvironment.SlotEventDispatcher));
            return builder.Build();
        }

        protected override bool IsBigIconRetriggerPossible()
        {
            // Short-circuit evaluation builds the detector command only when the free spin mode id
            // is in the pharaon set.
            return CashSquadConstants.PharaonFreeSpinModeIds.Contains(CurrentResponse.FreeSpinModeId) && IsAdditionalFreeSpins();
        }

        private bool IsAdditionalFreeSpins()
        {
            // Compares the current and previous responses to see whether this spin added free
            // spins.
            return new IsAdditionalFreeSpinsDetectorCommand(CurrentResponse, PreviousResponse).GetCommandResult();
        }

        protected override AbstractIntervalAction GetWinLineFeatureAnimation(SpinResponseEx currentResponse)
        {
            // Same test as IsBigIconRetriggerPossible, read from CurrentResponse rather than the
            // parameter.
            if (CashSquadConstants.PharaonFreeSpinModeIds.Contains(CurrentResponse.FreeSpinModeId) && IsAdditionalFreeSpins())
            {
                // A zero-duration empty action means no win-line feature animation plays.
                return new EmptyIntervalAction(0f);
            }

            return base.GetWinLineFeatureAnimation(currentResponse);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The disable and enable commands bracket both start sets, so the panel stays off
            // while they play.
            builder.Add(new RunCommandAction(new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea), true));
            // Two different ids are used: "Expanding Wild" is requested unconditionally through
            // the command, while "ExpandingWildFeature" is added only if that feature is
            // available.
            builder.Add(new GetFeatureAnimationCommand(FeaturesEventDto, "Expanding Wild", "Start Set").GetCommandResult());
            builder.AddSetIfFeatureAvailable("ExpandingWildFeature", "Start Set");
            builder.Add(new RunCommandAction(new EnableBottomPanelCommand(null, MachinesEventAggregator.EnableChaetArea), true));

            return builder.Build();
        }
    }
}
