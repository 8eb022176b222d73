/*
 * Assembles a SpinResultModel from a spin DTO. It picks one previous and one next wheel, builds
 * each through IWheelsModelBuilder.BuildWheelSpin, wraps the extra final rewards, and copies the
 * gameFinished flag.
 */
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal class SpinResultModelBuilder : ISpinResultModelBuilder
	{
		private readonly IWheelsModelBuilder _spinWheelsModelBuilder;
		private readonly IRewardModelBuilder _rewardModelBuilder;

		public SpinResultModelBuilder(IWheelsModelBuilder spinWheelsModelBuilder,
			IRewardModelBuilder rewardModelBuilder)
		{
			_spinWheelsModelBuilder = spinWheelsModelBuilder;
			_rewardModelBuilder = rewardModelBuilder;
		}

		public SpinResultModel Build(SpinDto spinDto, int selectedWheel = -1, int nextWheelId = -1)
		{
			// An id of -1 takes the first previous wheel; any other id takes the first wheel with
			// that id. A null list or no match leaves the wheel null, and the next wheel below
			// follows the same rule.
			var previousWheelDto =
				(selectedWheel != -1
					? spinDto.previousWheels?.FirstOrDefault(x => x.id == selectedWheel)
					: spinDto.previousWheels?.FirstOrDefault());
			var previousWheel = previousWheelDto == null
				? null
				: _spinWheelsModelBuilder.BuildWheelSpin(previousWheelDto);

			var nextWheelDto = (nextWheelId != -1 ? spinDto.nextWheels?.FirstOrDefault(x => x.id == nextWheelId) : spinDto.nextWheels?.FirstOrDefault());
			var nextWheel = nextWheelDto == null
				? null
				: _spinWheelsModelBuilder.BuildWheelSpin(nextWheelDto);

			// A missing finalRewards still yields a FinalRewardsModel, holding null rewards
			// instead of the model being left null.
			var finalRewards = new FinalRewardsModel(spinDto.finalRewards == null
				? null
				: _rewardModelBuilder.Build(spinDto.finalRewards.extraRewards));

			return new SpinResultModel(spinDto.gameFinished, previousWheel, nextWheel, finalRewards);
		}
	}
}
