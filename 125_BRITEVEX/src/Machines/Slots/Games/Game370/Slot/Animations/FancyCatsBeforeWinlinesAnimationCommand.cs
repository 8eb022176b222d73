/*
 * Builds the reels-jackpot animation shown before win lines in Game370 and exposes it through
 * Result once Execute has run. When a jackpot was collected, the result plays the jackpot's Anim
 * Set alongside an 1800 empty interval, then its Show Set and Reset Set in series, then re-enables
 * the bottom panel through the injected command. Otherwise the result is a zero-length empty
 * action when Win Lines is available, because FancyCatsDuringWinlinesAnimationCommand then plays
 * Anim Set. If Win Lines is not available either, the result is the jackpot's Anim Set alone.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.CommandAction;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Predicates;
using BRITEVEX.Machines.Slots.Games.Common.ConfigurableActions;
using BRITEVEX.Machines.Slots.Games.Common.DisplayComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.DtoProvider;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.PostAction;
using BRITEVEX.Machines.Slots.Games.Common.PostAction.Sounds;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.Animations
{
	internal class FancyCatsBeforeWinlinesAnimationCommand : ICommandWithResult<AbstractIntervalAction>
	{
		private readonly FeaturesEventDto _featuresEventDto;
		private readonly ICommand _enableBottomPanelCommand;
		public FancyCatsBeforeWinlinesAnimationCommand(FeaturesEventDto featuresEventDto, ICommand enableBottomPanelCommand)
		{
			_featuresEventDto = featuresEventDto;
			_enableBottomPanelCommand = enableBottomPanelCommand;
		}

		public void Execute()
		{
			CheckIfCollectedJackpotExistsCommand isCollectedJackpotExists = new CheckIfCollectedJackpotExistsCommand(_featuresEventDto.GetFeatureBuilderInfo("Reels Jackpot"));
			isCollectedJackpotExists.Execute();
			if (isCollectedJackpotExists.Result)
			{
				// Running Anim Set in parallel with an 1800 empty interval keeps this stage from
				// ending before that interval does.
				ParallelInterval reelsJackpotShowLevelInterval = new ParallelInterval
				(
					new ParallelInterval(_featuresEventDto.GetAnimationsById("Reels Jackpot", "Anim Set")),
					new EmptyIntervalAction(1800f)
				);

				// The bottom panel is enabled only as the last step, after the show and reset
				// animations have finished.
				Result = new SeriesAction(
					reelsJackpotShowLevelInterval,
					new SeriesAction(_featuresEventDto.GetAnimationsById("Reels Jackpot", "Show Set", "Reset Set")),
					new RunCommandAction(_enableBottomPanelCommand, true));

			}
			else if (_featuresEventDto.IsFeatureAvailable("Win Lines"))
			{
				Result = new EmptyIntervalAction(0f);
			}
			else
			{
				Result = _featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set");
			}
		}

		/// <summary>
		/// Null until Execute runs; each call to Execute replaces it.
		/// </summary>
		public AbstractIntervalAction Result { get; private set; }
	}
}
