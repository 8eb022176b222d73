/*
 * Loads tutorial assets for an album iteration. The token can stop the load, and the outcome comes
 * back as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal interface ITutorialAssetsLoadingInteractor
    {
        Task<bool> LoadAssets(int albumId, int iteration, CancellationToken stopToken);
    }
}
