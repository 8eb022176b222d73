// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Service.Services;

namespace BRITEVEX.FeatureMachineCommon.Loading.Interactor
{
    public class MachineLoadingInteractor : IMachineLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IMachineService _machineService;
        private readonly IMachineDynamicAssetsLoader _assetsLoader;
        private readonly IMachineStateManager _stateManager;

        public MachineLoadingInteractor(IRemoteAssetsHandler assetsHandler, IMachineService machineService,
            IMachineDynamicAssetsLoader assetsLoader, IMachineStateManager stateManager)
        {
            _assetsHandler = assetsHandler;
            _machineService = machineService;
            _assetsLoader = assetsLoader;
            _stateManager = stateManager;
        }

        public async Task<Unit> LoadStaticAssets(string assetsTag, CancellationToken stopToken)
        {
            // RequestAndWait reports failure as false; that is turned into an exception naming the
            // tag, so callers only need to handle throws.
            if (!await _assetsHandler.RequestAndWait(assetsTag, stopToken))
                throw new InvalidOperationException("The assets of " + assetsTag + " could not be loaded");
            return Unit.Nothing;
        }

        public async Task<Unit> LoadDynamicAssetsAndState(CancellationToken stopToken)
        {
            // The state is fetched first because the icon names to load come from its reels.
            var state = await _machineService.GetState(stopToken);
            // Collects every reel's items once each. For example, reels of A,B and B,C give A,B,C.
            var reelIconNames = state.Machine.Reels.SelectMany(reel => reel.Items).Distinct().ToArray();
            var assets = await _assetsLoader.LoadDynamicAssets(reelIconNames, stopToken);
            // Checked after the asset load so a load stopped late writes no state.
            stopToken.ThrowIfCancellationRequested();
            // This is the only write, made last, so a failure or cancellation at any earlier step
            // leaves the stored state unchanged.
            _stateManager.UpdateState(state, assets, reelIconNames);
            return Unit.Nothing;
        }
    }
}
