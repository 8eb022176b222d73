/*
 * Runs a feature callback only when the feature's builder info says the feature is available,
 * passing it that feature's model DTO. Also collapses reel icon infos into an array of distinct
 * icon ids.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
	public static class FeatureBuilderExtensions
	{
		/// <summary>
		/// Looks up the builder info by id and hands off to the overload below. The lookup must
		/// return non-null here, because there is no null check before IsAvailable is read.
		/// </summary>
		public static void RunIfFeatureAvailable( this FeaturesEventDto featuresEventDto, string featureId, FeatureAction featureAction )
		{
			featuresEventDto.GetFeatureBuilderInfo(featureId).RunIfFeatureAvailable(featureAction);
		}

		public static void RunIfFeatureAvailable( this IFeatureBuilderGeneralInfo builderGeneralInfo, FeatureAction featureAction )
		{
			if(builderGeneralInfo.IsAvailable)
			{
				featureAction(builderGeneralInfo.FeatureModelDto);
			}
		}

		/// <summary>
		/// Duplicate ids collapse, so icons {3, 5, 3} give two entries. The order comes from the
		/// HashSet and should not be relied on.
		/// </summary>
		public static int[] ToUniqueIconIndices(this ReelIconInfo[] reelIconInfos)
		{
			HashSet<int> iconIndices = new HashSet<int>();

			for(int i = 0; i < reelIconInfos.Length; i++)
			{
				iconIndices.Add(reelIconInfos[i].IconId);
			}

			return iconIndices.ToArrayOrSelf();
		}
	}
}
