/*
 * Command that builds the action played before the win lines, used by the regular-spin flow and
 * the stop-to-bonus flow. Execute runs two branches side by side in one parallel group: the
 * wild-multiplier animation and a series of fly-coin then progressive-meter animations. It then
 * adds the postponed popup and, conditionally, the multiplier "End Set". Result stays null until
 * Execute runs; callers read it through GetCommandResult.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations
{
	public class SecretAgentGetAnimationBeforeWinLinesCommand : ICommandWithResult<AbstractIntervalAction>
	{
		private readonly FeaturesEventDto _featuresEventDto;
		private readonly ISlotEventDispatcher _slotEventDispatcher;

		public SecretAgentGetAnimationBeforeWinLinesCommand(FeaturesEventDto featuresEventDto, ISlotEventDispatcher slotEventDispatcher)
		{
			_featuresEventDto = featuresEventDto;
			_slotEventDispatcher = slotEventDispatcher;
		}

		public void Execute()
		{
			var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
			var parallel = ParallelActionBuilder.CreateActionBuilder();
			AddWildMultiplierAnimation(parallel);
			AddProgressiveAnimation(parallel);
			actionBuilder.AppendBuilder(parallel);
			AddPostFeatureActions(actionBuilder);
			// The "End Set" comes after the parallel group and the popup, and is skipped when
			// ShouldBlinkBigMultiplier returns true.
			if (_featuresEventDto.IsFeatureAvailable("StackWildMultiplierFeature") && !SecretAgentUtils.ShouldBlinkBigMultiplier(_featuresEventDto))
				actionBuilder.Add(_featuresEventDto.GetAnimationById("StackWildMultiplierFeature", "End Set"));
			Result = actionBuilder.Build();
		}

		/// <summary>
		/// "Anim Set" and "WildMixSet" are wrapped in one SeriesAction, so they form a single
		/// branch of the parallel group.
		/// </summary>
		private void AddWildMultiplierAnimation(IActionBuilder actionBuilder)
		{
			if (_featuresEventDto.IsFeatureAvailable("StackWildMultiplierFeature"))
				actionBuilder.Add(
					new SeriesAction(
						_featuresEventDto.GetAnimationById("StackWildMultiplierFeature", "Anim Set"),
						_featuresEventDto.GetAnimationById("StackWildMultiplierFeature", "WildMixSet"))
					);
		}

		/// <summary>
		/// Fly coin and the progressive meter are chained in their own series, so the coin
		/// animation finishes before the meter animation starts, while the whole series runs
		/// alongside the multiplier branch.
		/// </summary>
		private void AddProgressiveAnimation(IActionBuilder actionBuilder)
		{
			var progressiveMultiplierBuilder = SeriesActionBuilder.CreateActionBuilder();
			if (_featuresEventDto.IsFeatureAvailable("FlyCoinFeature"))
				progressiveMultiplierBuilder.Add(
					new SeriesAction(
						_featuresEventDto.GetAnimationById("FlyCoinFeature", "Anim Set"),
						_featuresEventDto.GetAnimationById("FlyCoinFeature", "End Set"))
					);

			if (_featuresEventDto.IsFeatureAvailable("ProgressiveMeterFeatureId"))
				progressiveMultiplierBuilder.Add(_featuresEventDto.GetAnimationById("ProgressiveMeterFeatureId", "Anim Set"));
			actionBuilder.AppendBuilder(progressiveMultiplierBuilder);
		}

		private void AddPostFeatureActions(IActionBuilder actionBuilder)
		{
			// The popup is added once whenever at least one of the three features is available, no
			// matter how many are.
			if (_featuresEventDto.IsAnyFeatureAvailable("StackWildMultiplierFeature", "ProgressiveMeterFeatureId", "FlyCoinFeature"))
				actionBuilder.Add(DispatchEventActionUtils.MakeShowPostponedPopup(_slotEventDispatcher));
		}

		public AbstractIntervalAction Result { get; private set; }
	}
}
