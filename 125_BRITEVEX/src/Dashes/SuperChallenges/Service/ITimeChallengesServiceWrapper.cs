/*
 * Extends ITimeChallengesService with a cache keyed by feature string: TryGetFromCache follows the
 * Try pattern with an out model, and CleanCache takes one feature.
 */
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;

namespace BRITEVEX.Dashes.SuperChallenges.Service
{
	public interface ITimeChallengesServiceWrapper : ITimeChallengesService
	{
		bool TryGetFromCache(string feature, out TimeChallengeInfoModel model);
		void CleanCache(string feature);
	}
}
