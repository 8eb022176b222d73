/*
 * Collects every icon with the multiplier id from all combinations of the response into a
 * FlyIconModelDto. That DTO also serves as the view DTO.
 */
using System.Linq;
using SM.Family.Networking.Slot;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.WildMultiplierFeature
{
	public class WildMultiplierFeatureDataBuilder: FeatureDataBuilderBase
	{
		private readonly int _iconsId;

		public WildMultiplierFeatureDataBuilder(int iconsId)
		{
			_iconsId = iconsId;
		}

		public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
		{
			// All combinations are searched with no filtering, and ToArray fixes the result at
			// calculation time.
			var multiplierWinLine = featureContext.CurrentResponse.Combination.GetAll().GetIconsByIconIds(_iconsId).ToArray(); 

			return new FlyIconModelDto(multiplierWinLine);
		}

		public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
		{
			// `as` yields null instead of throwing when the model is not a view DTO.
			return featureModelDto as IFeatureViewDto;
		}
	}
}
