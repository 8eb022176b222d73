/*
 * Lazy LINQ filters over feature states. They select states by type, by id or by both, and pick
 * out the states that other states list as related. Type comparisons use == and so are ordinal and
 * case-sensitive.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
	public static class NreFeatureStatesExtensions
	{
		public static IEnumerable<NreFeatureState> ByFeatureType(this IEnumerable<NreFeatureState> featureStates, string featureType)
		{
			return featureStates.Where(a => a.FeatureType == featureType);
		}
		public static IEnumerable<NreFeatureState> ByFeatureId(this IEnumerable<NreFeatureState> featureStates, int featureId)
		{
			return featureStates.Where(a => a.FeatureId == featureId);
		}
		public static IEnumerable<NreFeatureState> ByFeature(this IEnumerable<NreFeatureState> featureStates, string featureType, int featureId)
		{
			return featureStates.Where(a => a.FeatureType == featureType && a.FeatureId == featureId);
		}

		public static IEnumerable<NreFeatureState> GetFeatureStatesByRelated(this IEnumerable<NreFeatureState> allFeatureStates, IEnumerable<NreFeatureState> neededFeatures)
		{
			// Keeps each state of allFeatureStates that appears in some needed state's
			// RelatedFeatures with the same id and type. The filter is deferred, so neededFeatures
			// is enumerated again for every candidate state on every enumeration.
			return allFeatureStates.Where(state => neededFeatures.Any(featureState => featureState.RelatedFeatures.Any(feature => feature.featureId.Equals(state.FeatureId) && feature.featureType.Equals(state.FeatureType))));
		}
	}
}
