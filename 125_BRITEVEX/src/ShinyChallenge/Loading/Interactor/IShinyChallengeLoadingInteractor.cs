/*
 * Loading steps for the challenge screen: four awaitable tasks, each taking a cancellation token
 * and yielding Unit, plus the album id and a check for whether error popups are available.
 */
using JetBrains.Annotations;
using Monosyne;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ShinyChallenge.Loading.Interactor
{
    [UsedImplicitly]
    internal interface IShinyChallengeLoadingInteractor
    {
        int AlbumId { get; }

        Task<Unit> LoadStaticAssets(CancellationToken stopToken);
        Task<Unit> LoadShinyChallengeState(CancellationToken stopToken);
        Task<Unit> LoadHeroGameInfo(CancellationToken stopToken);
        Task<Unit> LoadMilestonesStateAndAssets(CancellationToken stopToken);

        bool IsErrorPopupsAvailable();
    }
}
