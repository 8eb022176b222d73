/*
 * Builds the scatter win animation for the slot from the features present in the current event
 * data. Before the win lines it plays the nudging wild sets if present and then a game command's
 * animation. During the lines it runs the emotion sound, a win amount dispatch and the line sets
 * in parallel. The base class's after-lines feature animation closes the sequence.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.MiniGames.Common.States;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations
{
	public class SecretAgentScatterAnimationComponent : DataDrivenScatterAnimationComponent
	{
		#region Constructors

		/// <summary>
		/// No visual is passed to the base class.
		/// </summary>
		public SecretAgentScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, visual: null)
		{

		}

		#endregion

		#region Overrides

		protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			// The win line animations are added only when the "Win Lines" feature builder reports
			// IsAvailable. Otherwise only the before and after parts play.
			var gameSpecificIntroAnimBuilder = this.FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");

			IActionBuilder summaryBuilder = SeriesActionBuilder.CreateActionBuilder();
			summaryBuilder.Add(this.GetFeatureAnimationBeforeWinLines());

			if (gameSpecificIntroAnimBuilder.IsAvailable)
			{
				IActionBuilder generalWinlinesAnim = SeriesActionBuilder.CreateActionBuilder();

				generalWinlinesAnim.Add(this.FeaturesEventDto.GetAnimationById(gameSpecificIntroAnimBuilder.Id, "General win lines Set"));
				// When the helper allows it, the stacked wild multiplier "End Set" is placed
				// between the general line set and the special icon set, so it plays before the
				// special icons.
				if (SecretAgentUtils.ShouldBlinkBigMultiplier(this.FeaturesEventDto))
				{
					generalWinlinesAnim.Add(this.FeaturesEventDto.GetAnimationById("StackWildMultiplierFeature", "End Set"));
				}
				generalWinlinesAnim.Add(this.FeaturesEventDto.GetAnimationById(gameSpecificIntroAnimBuilder.Id, "Special icons win line animation Set"));

				// The sound, the feature event and the line animations start together. The series
				// ends when the longest of them ends.
				summaryBuilder.Add(new ParallelInterval(
						PushEmotionSound(currentResponse.WinAmount),
					this.GetFeatureAnimationDuringGeneralWinLines(),
					generalWinlinesAnim.Build()
					));
			}

			summaryBuilder.Add(this.GetFeatureAnimationAfterWinLines());

			return summaryBuilder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
		{
			IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder();

			// The nudging wild "Start Set" and "End Set" play in sequence before the command's
			// animation.
			if (this.FeaturesEventDto.IsFeatureAvailable("NudgingWildFeature"))
			{
				actionBuilder.Add(new SeriesAction(FeaturesEventDto.GetAnimationsById("NudgingWildFeature", "Start Set", "End Set")));
			}

			// The command result is always appended, whether or not nudging wilds were present.
			actionBuilder.Add(new SecretAgentGetAnimationBeforeWinLinesCommand(FeaturesEventDto, GameEnvironment.SlotEventDispatcher).GetCommandResult());
			return actionBuilder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
		{
			// With the stacked wild multiplier feature, the current response's win amount is
			// dispatched as a WinAmountEvent during the lines. Otherwise a zero-length action
			// keeps the parallel group valid.
			return FeaturesEventDto.IsFeatureAvailable("StackWildMultiplierFeature")
				? new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new WinAmountEvent(StateMachine.Stop.CurrentResponse.WinAmount, true), true)
				: new EmptyIntervalAction(0f);
		}

		#endregion
	}
}
