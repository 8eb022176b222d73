/*
 * Splits loading into static assets and dynamic assets for one challenge id, each taking a
 * cancellation token and returning a bool.
 */
using System.Threading.Tasks;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Interactor
{
    public interface ILevelRushRallyChallengeSucceedLoadingInteractor
    {
        Task<bool> LoadStaticAssets(System.Threading.CancellationToken stopToken);
        Task<bool> LoadDynamicAssets(string challengeId, System.Threading.CancellationToken stopToken);
    }
}
