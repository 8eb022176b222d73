// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.AceMachine.Bootstrap;
using BRITEVEX.FeatureMachineCommon.Loading.Interactor;

namespace BRITEVEX.AceMachine.Loading.Interactor
{
    /// <summary>Loads the machine's scenes (the assets of its tag), then the album's state and the icons its reels show.</summary>
    internal class AceMachineLoadingInteractor : IAceMachineLoadingInteractor
    {
        private readonly IMachineLoadingInteractor _loadingInteractor;

        public AceMachineLoadingInteractor(IMachineLoadingInteractor loadingInteractor)
        {
            _loadingInteractor = loadingInteractor;
        }

        public Task<Unit> LoadStaticAssets(CancellationToken stopToken) =>
            _loadingInteractor.LoadStaticAssets(AceMachineAssetsTag.AceMachineTag, stopToken);

        public Task<Unit> LoadDynamicAssetsAndState(CancellationToken stopToken) =>
            _loadingInteractor.LoadDynamicAssetsAndState(stopToken);
    }
}
