/*
 * Builds the reels-jackpot sequence shown before win lines. Execute first lets the
 * collected-jackpot callback set Result. If it did not, and neither win lines nor free spins are
 * active, the plain "Anim Set" animation is used, and anything still null becomes a zero-length
 * empty action. Result is only meaningful after Execute.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using Monosyne.Actions;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations
{
	public class SinfulWinsReelsJackpotBeforeWinlinesAnimationCommand : ICommandWithResult<AbstractIntervalAction>
	{
		private readonly FeaturesEventDto _featuresEventDto;
		private readonly ICommand _enableBottomPanelCommand;
		private readonly SlotStateProvider _stateProvider;
		private readonly ISlotEventDispatcher _eventDispatcher;

		public SinfulWinsReelsJackpotBeforeWinlinesAnimationCommand(
			ISlotEventDispatcher eventDispatcher, 
			FeaturesEventDto featuresEventDto,
			ICommand enableBottomPanelCommand,
			SlotStateProvider stateProvider)
		{
			_eventDispatcher = eventDispatcher;
			_featuresEventDto = featuresEventDto;
			_enableBottomPanelCommand = enableBottomPanelCommand;
			_stateProvider = stateProvider;
		}

		public AbstractIntervalAction Result { get; private set; }

		public void Execute()
		{
			_featuresEventDto.RunIfReelsJackpotCollected(CollectJackpotAction);
			// The Result == null check keeps the collected-jackpot sequence from being overwritten
			// by the plain set animation.
			if (!_featuresEventDto.GetFeatureBuilderInfo("Win Lines").IsAvailable && !_stateProvider.IsFreespins && Result == null)
			{
				Result = _featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set");
			}
			if (Result == null)
			{
				Result = new EmptyIntervalAction(0f);
			}
		}

		/// <summary>
		/// In free spins, "Anim Set" is left out of the parallel group, which leaves the highlight
		/// and the win-amount event; outside free spins all three start together. The series then
		/// waits through EmptyIntervalAction(1000), plays "Show Set" and "Reset Set", and runs the
		/// enable-bottom-panel command only at the end. The panel is therefore re-enabled only
		/// after the whole jackpot presentation has finished.
		/// </summary>
		private void CollectJackpotAction(IFeatureModelDto dto)
		{
			var jackpotDto = (SinfulWinsReelsJackpotModelDto)dto;
			var jackpotsAction = _stateProvider.IsFreespins ? new ParallelInterval(
				_featuresEventDto.GetAnimationById("Reels Jackpot", "Highlight Jackpot"),
				new DispatchEventAction(_eventDispatcher, new WinAmountEvent(jackpotDto.GetCollectedPrizePoolWithFractionals(), true)) ) :
				new ParallelInterval(_featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set"),
				_featuresEventDto.GetAnimationById("Reels Jackpot", "Highlight Jackpot"),
				new DispatchEventAction(_eventDispatcher, new WinAmountEvent(jackpotDto.GetCollectedPrizePoolWithFractionals(), true)) );
			
			Result = new SeriesAction(
				jackpotsAction,
				new EmptyIntervalAction(1000),
				_featuresEventDto.GetAnimationById("Reels Jackpot", "Show Set"),
				_featuresEventDto.GetAnimationById("Reels Jackpot", "Reset Set"),
				new RunCommandAction(_enableBottomPanelCommand)
			);
		}
	}
}
