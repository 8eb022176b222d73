/*
 * Internal; images and assets load through separate awaitable calls, each returning a bool and
 * taking a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.Tutorial.API;

namespace BRITEVEX.SlotoCards.Tutorial.Tutorial.Content.Loading
{
    interface ITutorialAssetsLoadingInteractor
    {
        Task<bool> LoadImages(TutorialParameters parameters, CancellationToken stopToken);
        Task<bool> LoadAssets(TutorialParameters parameters, CancellationToken stopToken);
    }
}
