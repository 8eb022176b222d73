/*
 * Keeps a DashesRegularChallengesStorage, refreshes it asynchronously, starts challenges, and
 * offers ChallengesUpdated.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;

namespace BRITEVEX.Dashes.RegularChallenges.Service
{
	public interface IDashesRegularChallengesService
	{
		event Action ChallengesUpdated;
		DashesRegularChallengesStorage ChallengesStorage { get; }
		Task<DashesRegularChallengesStorage> RefreshInfo();
		/// <summary>
		/// The params array lets callers pass one model, several or none; each call returns a
		/// storage.
		/// </summary>
		Task<DashesRegularChallengesStorage> Start(params DashesRegularChallengeModel[] challenges);
	}
}
