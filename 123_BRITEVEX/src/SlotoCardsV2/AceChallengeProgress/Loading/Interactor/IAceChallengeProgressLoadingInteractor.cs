/*
 * Loading steps for ace challenge progress. It saves the context info and exposes four loads, each
 * cancellable through a stop token: static assets, dynamic assets, the challenge state and the
 * milestone image. Only the static asset load reports success as a bool; the other three return
 * Unit.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Interactor
{
	internal interface IAceChallengeProgressLoadingInteractor
	{
        void SaveContextInfo(AceChallengeProgressContext context);
        Task<bool> LoadStaticAssets(CancellationToken stopToken);
        Task<Monosyne.Unit> LoadDynamicAssets(CancellationToken stopToken);
        Task<Monosyne.Unit> LoadAceChallengeState(CancellationToken stopToken);
        Task<Monosyne.Unit> LoadMilestoneImage(CancellationToken stopToken);
    }
}
