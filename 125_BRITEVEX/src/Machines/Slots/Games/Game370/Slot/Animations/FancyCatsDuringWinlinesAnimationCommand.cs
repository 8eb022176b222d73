/*
 * Chooses the reels-jackpot animation to play during general win lines in Game370. The result is
 * the jackpot's Anim Set when the feature is available and no jackpot was collected, and a
 * zero-length empty action otherwise. The collected case is handled by
 * FancyCatsBeforeWinlinesAnimationCommand.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.DtoProvider;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.Animations
{
	internal class FancyCatsDuringWinlinesAnimationCommand : ICommandWithResult<AbstractIntervalAction>
	{
		private readonly FeaturesEventDto _featuresEventDto;
		public FancyCatsDuringWinlinesAnimationCommand(FeaturesEventDto featuresEventDto)
		{
			_featuresEventDto = featuresEventDto;
		}

		public void Execute()
		{
			IFeatureBuilderGeneralInfo reelsJackpotFeatureDtoInfo = _featuresEventDto.GetFeatureBuilderInfo("Reels Jackpot");
			// The cast runs before IsAvailable is checked, so a model of another type throws. A
			// null model passes the cast and is never dereferenced when the feature is
			// unavailable, because && short-circuits.
			ReelsJackpotModelDto reelsJackpotModelDto = (ReelsJackpotModelDto)reelsJackpotFeatureDtoInfo.FeatureModelDto;
			if (reelsJackpotFeatureDtoInfo.IsAvailable && !reelsJackpotModelDto.IsAnyJackpotCollected())
				Result = _featuresEventDto.GetAnimationById("Reels Jackpot", "Anim Set");
			else
				Result = new EmptyIntervalAction(0f);
		}

		public AbstractIntervalAction Result { get; private set; }
	}
}
