/*
 * Starts every challenge in the service's storage whose status is ReadyToStart by passing them to
 * the service's Start. When none are ready, it returns the current storage as a completed task
 * without calling Start.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;

namespace BRITEVEX.Dashes.RegularChallenges.Command {
	public class DashesRegularChallengesStartCommand {
		readonly Service.IDashesRegularChallengesService _regularChallengesService;

		public DashesRegularChallengesStartCommand(Service.IDashesRegularChallengesService regularChallengesService) {
			this._regularChallengesService = regularChallengesService;
		}

		public Task<DashesRegularChallengesStorage> Execute() {
			
			DashesRegularChallengeModel[] readyToStartChallenges = _regularChallengesService.ChallengesStorage.Challenges
				.Where(c => c.Status == DashesRegularChallengeStatus.ReadyToStart)
				.ToArray();
			
			// Example: statuses [Finished, ReadyToStart, Locked] pass just the one ReadyToStart
			// challenge to Start.
			if (readyToStartChallenges.Length == 0) {
				return Task.FromResult(_regularChallengesService.ChallengesStorage);
			}
			
			return _regularChallengesService.Start(readyToStartChallenges);
		}
	}
}
