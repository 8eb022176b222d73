/*
 * Fetches the active challenge from the service, builds its state and stores it, so later cached
 * reads and other storage readers see the newest state. The plain fetch and the start of the next
 * milestone both follow this same build-then-store path.
 */
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Service;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.Common.Interactor
{
	public class LevelRashRallyChallengeProvider : ILevelRashRallyChallengeProvider
	{
		private readonly ILevelRashRallyChallengeBuilder _challengeBuilder;
		private readonly ILevelRushRallyChallengeStorageMutator _challengeStorage;
		private readonly ILevelRushRallyService _levelRushRallyService;

		public LevelRashRallyChallengeProvider(
			ILevelRashRallyChallengeBuilder challengeBuilder,
			ILevelRushRallyChallengeStorageMutator challengeStorage,
			ILevelRushRallyService levelRushRallyService)
		{
			_challengeBuilder = challengeBuilder;
			_challengeStorage = challengeStorage;
			_levelRushRallyService = levelRushRallyService;
		}
		public async Task<LevelRushRallyChallengeState> GetCurrentChallenge(bool useCache = false)
		{
			// With useCache false, the default, the service is always called. With true, the
			// stored state is returned only when storage holds one.
			if (useCache && _challengeStorage.CurrentChallenge.HasValue) {
				return _challengeStorage.CurrentChallenge.Value;
			}
			var activeChallengeDto = await _levelRushRallyService.GetActiveChallenge();
			var progress = _challengeBuilder.BuildChallengeState(activeChallengeDto);
			_challengeStorage.SetCurrentChallenge(progress);
			return progress;
		} 

		public async Task<LevelRushRallyChallengeState> StartNextMilestone()
		{
			var activeChallengeDto = await _levelRushRallyService.StartNextMilestone();
			var progress = _challengeBuilder.BuildChallengeState(activeChallengeDto);
			_challengeStorage.SetCurrentChallenge(progress);
			return progress;
		}
	}
}
