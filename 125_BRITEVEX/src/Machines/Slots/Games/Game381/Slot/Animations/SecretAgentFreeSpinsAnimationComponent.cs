/*
 * Supplies this game's free-spin stage animations by overriding hooks of the data-driven
 * free-spins base component. Each hook builds its action from the current FeaturesEventDto and
 * returns an empty action when the feature it depends on is not available. For NudgingWildFeature,
 * the cheat area is disabled after the reels stop and the bottom panel and cheat area are enabled
 * again after the nudge animations, before the win lines. The begin-free-spin to free-spin
 * transition runs the same enable command.
 */
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Animations
{
	public class SecretAgentFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
	{
		public SecretAgentFreeSpinsAnimationComponent(
			MachinesEventAggregator machinesEventAggregator,
			ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, null) { }

        protected override AbstractIntervalAction BuildBeginFreeSpinToFreeSpin()
		{
			return new RunCommandAction(new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea));
		}

		protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
		{
			// On recovery into free spins, the progressive meter's "Recovery Set" animation is
			// played.
			return new GetFeatureAnimationCommand(FeaturesEventDto, "ProgressiveMeterFeatureId", "Recovery Set").GetCommandResult();
		}

		protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
		{
			var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
			if (FeaturesEventDto.IsFeatureAvailable("NudgingWildFeature"))
			{
				// The "Start Set" and "End Set" nudge animations play one after the other.
				var showsCheatAreaAndBottomPanel = new SeriesAction(FeaturesEventDto.GetAnimationsById("NudgingWildFeature", "Start Set", "End Set"));
				actionBuilder.Add(showsCheatAreaAndBottomPanel);
				// This enable pairs with the disable in GetFeatureAnimationAfterReelsStop, so the
				// panel comes back only after the nudge has finished.
				actionBuilder.Add(new RunCommandAction(new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea)));
			}
			if (FeaturesEventDto.IsFeatureAvailable("StackWildMultiplierFeature"))
			{
				var showsWildMultiplier = new SeriesAction(FeaturesEventDto.GetAnimationsById("StackWildMultiplierFeature", "Anim Set", "WildMixSet"));
				actionBuilder.Add(showsWildMultiplier);
                // When ShouldBlinkBigMultiplier returns true, the multiplier "End Set" is not
                // added here.
                if (!SecretAgentUtils.ShouldBlinkBigMultiplier(FeaturesEventDto))
                    actionBuilder.Add(FeaturesEventDto.GetAnimationById("StackWildMultiplierFeature", "End Set"));
				// The postponed popup is shown only after the multiplier animations in this
				// series.
				actionBuilder.Add(DispatchEventActionUtils.MakeShowPostponedPopup(GameEnvironment.SlotEventDispatcher));
			}
			return actionBuilder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
		{
			// The cast gives both branches of the conditional a common type,
			// AbstractIntervalAction.
			return FeaturesEventDto.IsFeatureAvailable("StackWildMultiplierFeature") ?
				(AbstractIntervalAction)
				new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new WinAmountEvent(StateMachine.Stop.CurrentResponse.WinAmount, true)) :
				new EmptyIntervalAction();
		}

		protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
		{
			return FeaturesEventDto.IsFeatureAvailable("NudgingWildFeature") ?
				(AbstractIntervalAction)
				new RunCommandAction(new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea)) :
				new EmptyIntervalAction();
		}

		protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
		{
			return SecretAgentUtils.GetWildMultiplierEndAction(FeaturesEventDto);
		}
	}
}
