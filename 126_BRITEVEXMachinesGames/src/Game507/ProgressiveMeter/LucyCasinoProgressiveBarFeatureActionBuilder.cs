/*
 * Replaces the progress bar move animation for Game507 and keeps the rest of the MyDearPuppy
 * progressive bar behaviour. The action shows how much progress is still missing, moves the bar
 * from its previous value to its current value, and plays the progress string animations. When the
 * target is not yet reached, it also resets the start state and sets the bar up again.
 */
namespace BRITEVEX.Machines.Games.Game507.ProgressiveMeter
{
	using Game444.Slot.ProgressiveMeter;
	using Monosyne;
	using Monosyne.Actions.Interval;
	using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
	using BRITEVEX.AnimationBuilder.Contracts.Builders;
	using BRITEVEX.AnimationBuilder.Implementation.Builders;
	using BRITEVEX.Machines.Slots.Games.Common.Features.ProgressiveMeter;
	using System;

	public class LucyCasinoProgressiveBarFeatureActionBuilder
		: MyDearPuppyProgressiveBarFeatureActionBuilder
	{
		#region Fields

		private readonly IActionFactoryContainer _actionFactoryContainer;

		#endregion

		public LucyCasinoProgressiveBarFeatureActionBuilder(IActionFactoryContainer actionFactoryContainer, Random random)
			: base(actionFactoryContainer, random)
		{
			_actionFactoryContainer = actionFactoryContainer;
		}

		#region Overrides of ProgressiveBarFeatureActionBuilder

		/// <inheritdoc />
		public override AbstractIntervalAction BuildProgressBarMoveAction(ProgressiveBarFeatureDto dto)
		{
			var builder = AnimationBuilder.CreateSeries(_actionFactoryContainer);

			// Remaining progress, clamped at zero: size 10 with current 7 gives 3, and current 12
			// gives 0.
			var diff = dto.CollectingInfo.ProgressSize - dto.CollectingInfo.CurrentProgress;
			if (diff < 0)
			{
				diff = 0;
			}

			if (!dto.CollectingInfo.IsAvailable)
			{
				// When the collecting info is not available, the result is an empty series.
				return builder.Build();
			}

			// Reaching or passing the size counts as full, so current 10 of size 10 sets this to
			// true.
			var needToPlay = dto.CollectingInfo.CurrentProgress >= dto.CollectingInfo.ProgressSize;

			builder
				.Group.Parallel()
				.Text
				.ChangeText("txt_collect", diff.ToString())
				.ProgressBar
				.MoveProgressBar("progress_bar", dto.CollectingInfo.PreviousProgress, dto.CollectingInfo.CurrentProgress, 1000)
				.General
				.Custom(PlayProgressStringAnimations(needToPlay, dto.CollectingItemId))
				.Group.End();

			// When not full, the bar is set again to the current progress out of the size once the
			// move is done.
			if (!needToPlay)
			{
				builder
					.State
					.ChangeState("startAnim", "default", needEndTransition: false)
					.ProgressBar
					.InitProgressBar("progress_bar", dto.CollectingInfo.CurrentProgress, dto.CollectingInfo.ProgressSize);
			}

			return builder.Build();
		}

		#endregion
	}
}
