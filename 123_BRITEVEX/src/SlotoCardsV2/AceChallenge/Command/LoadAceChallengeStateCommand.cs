/*
 * Loads an album's challenge config and builds its AceChallengeState. Null comes back when the
 * config is missing or when cancellation was requested during the fetch. The token is only checked
 * after the fetch completes; it is not passed into the fetch.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Builder;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
    public class LoadAceChallengeStateCommand : ILoadAceChallengeStateCommand
    {
        private readonly IAceChallengeService _aceChallengeService;
        private readonly IAceChallengeStateBuilder _aceChallengeStateBuilder;

        public LoadAceChallengeStateCommand(
            IAceChallengeService aceChallengeService,
            IAceChallengeStateBuilder aceChallengeStateBuilder)
        {
            _aceChallengeService = aceChallengeService;
            _aceChallengeStateBuilder = aceChallengeStateBuilder;
        }

        public async Task<AceChallengeState> Execute(int albumId, CancellationToken stopToken)
        {
            var challengeConfig = await _aceChallengeService.GetChallengeConfig(albumId);

            // Checked before the config null check, so a cancelled call returns null even when a
            // config arrived.
            if (stopToken.IsCancellationRequested) return null;

            if (challengeConfig == null)
                return null;

            return _aceChallengeStateBuilder.BuildState(challengeConfig);
        }
    }
}
