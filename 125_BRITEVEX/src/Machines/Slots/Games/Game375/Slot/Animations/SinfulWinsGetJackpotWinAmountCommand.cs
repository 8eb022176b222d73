/*
 * Reads the collected reels-jackpot prize pool, fractional part included, from the feature builder
 * info and returns it as an optional double. Result holds the freshly constructed OptionalValue
 * unless the jackpot-collected callback runs and assigns its Value.
 */
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.ReelsJackpot;
using ReelsEngine.BaseGame.ReelNetAPI;
using Linq.Extras;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.Animations
{
	public class SinfulWinsGetJackpotWinAmountCommand : ICommandWithResult<OptionalValue<double>>
	{
		private readonly IFeatureBuilderGeneralInfo _featuresBuilderInfo;

		public SinfulWinsGetJackpotWinAmountCommand(IFeatureBuilderGeneralInfo featuresBuilderInfo)
		{
			_featuresBuilderInfo = featuresBuilderInfo;
		}

		public OptionalValue<double> Result { get; private set; }

		public void Execute()
		{
			var result = new OptionalValue<double>();

			// The local function captures result, which lets CollectPrizePool write into it by ref
			// from inside the callback.
			void CollectJackpot(IFeatureModelDto jackpotModelDto)
			{
				CollectPrizePool(jackpotModelDto, ref result);
			}

			_featuresBuilderInfo.RunIfReelsJackpotCollected(CollectJackpot);
			Result = result;
		}

		private static void CollectPrizePool(IFeatureModelDto jackpotModelDto, ref OptionalValue<double> result)
		{
			// The cast requires the game-specific SinfulWinsReelsJackpotModelDto; any other model
			// type throws InvalidCastException.
			var sinfulWinsReelsJackpotModelDto = (SinfulWinsReelsJackpotModelDto)jackpotModelDto;
			result.Value = sinfulWinsReelsJackpotModelDto.GetCollectedPrizePoolWithFractionals();
		}
	}
}
