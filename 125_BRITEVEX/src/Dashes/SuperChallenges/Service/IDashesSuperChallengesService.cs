/*
 * Keeps the super challenge feature info, refreshes it asynchronously, returning the new model,
 * and offers SuperChallengeUpdated.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Service
{
	public interface IDashesSuperChallengesService
	{
		event Action SuperChallengeUpdated;
		DashesSuperChallengesFeatureInfoModel SuperChallengeFeatureInfo { get; }
		Task<DashesSuperChallengesFeatureInfoModel> RefreshInfo();
	}
}
