/*
 * Game370's regular-spin animation component. Before win lines it plays what
 * FancyCatsBeforeWinlinesAnimationCommand builds, given a command over EnableBottomPanel and
 * EnableChaetArea. During general win lines it plays the during-win-lines command's result,
 * followed by a postponed-popup action. OnInitialize also hands the game's scatter-to-idle
 * transition a lazy builder, which picks the per-line win-line animations outside autospins. In
 * autospins the builder picks the general win-lines set with an emotion sound, or a no-win delay
 * when Win Lines is unavailable.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.DisplayComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.BehaviorActionSources;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine.Response;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.Winlines;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.Winlines.ServiceCommands;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.Animations
{
	internal class FancyCatsRegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponentOld
	{
		public FancyCatsRegularSpinAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
		{
		}

		protected override void OnInitialize()
		{
			// The base initializes first. The cast that follows requires the game state machine to
			// be a FancyCatsGameStateMachine<SpinResponseEx> and throws if it is not.
			base.OnInitialize();
			((FancyCatsGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine).FancyCatsScatterToIdle.SetLazyAnimation(BuildScatterToIdleAnimation);
		}

		protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
		{
			// FancyCatsScatterAnimationComponent builds the same pair of commands, so both
			// components show the jackpot the same way before win lines.
			FancyCatsBeforeWinlinesAnimationCommand beforeWinlinesAnimationCommand = new FancyCatsBeforeWinlinesAnimationCommand(FeaturesEventDto,
				new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea));
			beforeWinlinesAnimationCommand.Execute();
			return beforeWinlinesAnimationCommand.Result;
		}

		protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
		{
			FancyCatsDuringWinlinesAnimationCommand beforeWinlinesAnimationCommand = new FancyCatsDuringWinlinesAnimationCommand(FeaturesEventDto);
			beforeWinlinesAnimationCommand.Execute();
			// Postponed popups come after the jackpot animation, as the second step of the series.
			return new SeriesAction(
				beforeWinlinesAnimationCommand.Result,
				GameEnvironment.SlotEventDispatcher.MakeShowPostponedPopup(false));
		}

		/// <summary>
		/// Called from BuildScatterToIdleAnimation during autospins only. Without an available Win
		/// Lines feature it returns the base no-win-lines delay.
		/// </summary>
		private AbstractIntervalAction BuildScatterToIdleAutospinAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var winLinesFeatureDtoInfo = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");
			if (!winLinesFeatureDtoInfo.IsAvailable)
				return GetNoWinLinesDelayAction();

			// The emotion sound for the response's win amount plays alongside the general
			// win-lines animation.
			return new ParallelInterval(
				PushEmotionSound(currentResponse.WinAmount),
				FeaturesEventDto.GetAnimationById(winLinesFeatureDtoInfo.Id, "General win lines Set")
				);
		}

		/// <summary>
		/// Registered through SetLazyAnimation, so it runs when the transition asks for its
		/// animation and reads the autospin state at that moment.
		/// </summary>
		private AbstractIntervalAction BuildScatterToIdleAnimation(SpinResponseEx currentResponse, SpinResponseEx responseEx)
		{
			if (!GameEnvironment.SlotState.IsAutospins)
			{
				// Outside autospins, the per-line animation with sounds plays first and the
				// repeated silent per-line set follows it.
				return new SeriesAction(
					FeaturesEventDto.GetAnimationsById("Win Lines", 
						"Per win line animation with sounds Set", 
						"Repeated per win line silent animation Set"));
			}

			return BuildScatterToIdleAutospinAnimation(currentResponse, responseEx);
		}
	}
}
