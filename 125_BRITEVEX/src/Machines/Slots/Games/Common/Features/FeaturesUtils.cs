/*
 * Pulls a feature's model DTO out of a features event as type T. It returns default(T) when the
 * event is null, the feature is not found, or the feature is not available.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
	public class FeaturesUtils
	{
		public static T FeatureModelDtoFromFeaturesEventDto<T>( FeaturesEventDto featuresEventDto, string featureId )
		{
			var featureModelDto = default(T);
			if(featuresEventDto != null)
			{
				var featureBuilderGeneralInfo = featuresEventDto.GetFeatureBuilderInfo(featureId);
				if(featureBuilderGeneralInfo != null && featureBuilderGeneralInfo.IsAvailable)
				{
					// The cast through object lets any T compile. A T that does not match the
					// DTO's runtime type throws InvalidCastException here.
					featureModelDto = (T)(object)featureBuilderGeneralInfo.FeatureModelDto;
				}
			}
			return featureModelDto;
		}
	}
}
