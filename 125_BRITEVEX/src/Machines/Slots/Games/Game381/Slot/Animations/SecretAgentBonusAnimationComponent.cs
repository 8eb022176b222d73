/*
 * Builds the animation sequences this slot game plays when a bonus round hands over to free spins
 * and when the reels stop into a bonus. Each builder method gets feature animations from
 * FeaturesEventDto by feature id and set name and adds a step only when that feature is available.
 * The stop-to-bonus sequence runs in order: the shared pre-win-lines command, then a parallel
 * win-line group, then the wild-multiplier end action.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations
{
    public class SecretAgentBonusAnimationComponent : DataDrivenBonusAnimationComponent
    {
        public SecretAgentBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, null) { }

        protected override AbstractIntervalAction BuildBonusToBeginFreeSpinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var winLine = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            // The progressive meter step is added before the win-line step, so in the series it
            // plays first.
            if (FeaturesEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId"))
            {
                actionBuilder.Add(FeaturesEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Anim Set"));
            }

            if (winLine.IsAvailable)
            {
                actionBuilder.Add(FeaturesEventDto.GetAnimationById(winLine.Id, "Special icons win line animation Set"));
            }

            return actionBuilder.Build();
        }

        protected override AbstractIntervalAction BuildStopToBonusAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var winLine = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

			var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
			// GetCommandResult runs the command here, so the pre-win-lines action is built from
			// the current FeaturesEventDto when the sequence is built, not when it plays.
			actionBuilder.Add(new SecretAgentGetAnimationBeforeWinLinesCommand(FeaturesEventDto, GameEnvironment.SlotEventDispatcher).GetCommandResult());
			
			if (winLine.IsAvailable)
			{
				// The sound, the optional win-amount dispatch and the general win lines all start
				// together, and the group goes in as one step after the pre-win-lines action.
				var parallel = ParallelActionBuilder.CreateActionBuilder();
				parallel.Add(PushEmotionSound(currentResponse.WinAmount));
				if (FeaturesEventDto.IsFeatureAvailable("StackWildMultiplierFeature"))
				{
					// The amount comes from StateMachine.Stop.CurrentResponse, not from the
					// currentResponse parameter.
					parallel.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher,
						new WinAmountEvent(StateMachine.Stop.CurrentResponse.WinAmount, true)));
				}
				parallel.Add(FeaturesEventDto.GetAnimationById(winLine.Id, "General win lines Set"));
				actionBuilder.AppendBuilder(parallel);
			}
			// This is added whether or not win lines are available, so the multiplier end action
			// always closes the sequence.
			actionBuilder.Add(GetFeatureAnimationAfterWinLines());
			return actionBuilder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
		{
			return SecretAgentUtils.GetWildMultiplierEndAction(FeaturesEventDto);
		}
	}
}
