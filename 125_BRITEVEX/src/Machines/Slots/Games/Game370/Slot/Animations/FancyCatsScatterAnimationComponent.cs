/*
 * Game370's scatter animation component, which builds its feature hooks the same way as the
 * regular-spin component. Before win lines it plays the FancyCatsBeforeWinlinesAnimationCommand
 * result, built with a command over EnableBottomPanel and EnableChaetArea. During general win
 * lines it plays the during-win-lines command's result, followed by a postponed-popup action.
 * Unlike the regular-spin component, it registers no scatter-to-idle animation.
 */
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.BehaviorActionSources;
using ReelsEngine.BaseGame.Action.SpinningStopping;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using BRITEVEX.Machines.Slots.Games.Game370.Slot.Animations;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DisplayComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.Animations
{
	internal class FancyCatsScatterAnimationComponent : DataDrivenScatterAnimationComponent
	{
		public FancyCatsScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) 
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
		{
		}

		protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
		{
			// Each call builds a new command, so Result reflects the FeaturesEventDto as it stands
			// at that call.
			FancyCatsBeforeWinlinesAnimationCommand beforeWinlinesAnimationCommand = new FancyCatsBeforeWinlinesAnimationCommand(FeaturesEventDto,
				new EnableBottomPanelCommand(MachinesEventAggregator.EnableBottomPanel, MachinesEventAggregator.EnableChaetArea));
			beforeWinlinesAnimationCommand.Execute();
			return beforeWinlinesAnimationCommand.Result;
		}

		protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
		{
			FancyCatsDuringWinlinesAnimationCommand beforeWinlinesAnimationCommand = new FancyCatsDuringWinlinesAnimationCommand(FeaturesEventDto);
			beforeWinlinesAnimationCommand.Execute();
			// Keep this series matching the regular-spin component's, so scatter and regular spins
			// show the jackpot animation and postponed popups in the same order.
			return new SeriesAction(
				beforeWinlinesAnimationCommand.Result,
				GameEnvironment.SlotEventDispatcher.MakeShowPostponedPopup(false));
		}
	}
}
