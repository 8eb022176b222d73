/*
 * Requests the remote assets under a fixed key and waits for them, returning the handler's boolean
 * result unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Shared.Info;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.InfoProvider;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Interactor
{
    public class LevelRushRallyChallengeFailedInteractor : ILevelRushRallyChallengeFailedInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;

        public LevelRushRallyChallengeFailedInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public Task<bool> Load(CancellationToken cancellationToken)
        {
            // The failed presenter treats false as a load failure. It then skips resolving the
            // view and shows the error presenter instead.
            return _assetsHandler.RequestAndWait("levelrushrally_failed", cancellationToken);
        }
    }
}
