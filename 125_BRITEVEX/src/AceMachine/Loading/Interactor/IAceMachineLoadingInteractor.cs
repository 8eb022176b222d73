/*
 * Declares two cancellable async load steps, one for static assets and one for dynamic assets
 * together with the state.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.AceMachine.Loading.Interactor
{
    internal interface IAceMachineLoadingInteractor
    {
        Task<Unit> LoadStaticAssets(CancellationToken stopToken);

        Task<Unit> LoadDynamicAssetsAndState(CancellationToken stopToken);
    }
}
