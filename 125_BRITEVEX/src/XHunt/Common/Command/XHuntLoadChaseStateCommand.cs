/*
 * Builds the full state of a chase and stores it, or refreshes the prizes of a state already
 * stored. It loads the chase, the client info, the prize bundles and the user's chase bonuses,
 * checking the stop token after each await. It returns null on cancellation or a missing chase.
 * With a stored state and no forceUpdate only the prizes are updated in place; otherwise config
 * and state are rebuilt from the loaded data and replace the stored entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Service;
using BRITEVEX.XHunt.Common.Service.Dto;
using BRITEVEX.XHunt.Common.Storage;
using BRITEVEX.XHunt.Loading.Interactor;

namespace BRITEVEX.XHunt.Common.Command
{
    public class XHuntLoadChaseStateCommand : IXHuntLoadChaseStateCommand
    {
        private readonly IXHuntStateStorageMutable _stateStorage;
        private readonly IBundlesService _bundlesService;
        private readonly IXHuntService _xHuntService;
        private readonly IXHuntGetBonusesCommand _getBonusesCommand;
        private readonly IXHuntChaseStateBuilder _chaseStateBuilder;
        private readonly IXHuntChaseConfigBuilder _chaseConfigBuilder;
        private readonly IXHuntChaseStateMutator _chaseStateMutator;
        private readonly IXHuntClientInfoProvider _clientInfoProvider;

        public XHuntLoadChaseStateCommand(
            IXHuntStateStorageMutable stateStorage, 
            IBundlesService bundlesService,
            IXHuntService xHuntService,
            IXHuntGetBonusesCommand getBonusesCommand,
            IXHuntChaseStateBuilder chaseStateBuilder,
            IXHuntChaseConfigBuilder chaseConfigBuilder,
            IXHuntChaseStateMutator chaseStateMutator,
            IXHuntClientInfoProvider clientInfoProvider)
        {
            _stateStorage = stateStorage;
            _bundlesService = bundlesService;
            _xHuntService = xHuntService;
            _getBonusesCommand = getBonusesCommand;
            _chaseStateBuilder = chaseStateBuilder;
            _chaseConfigBuilder = chaseConfigBuilder;
            _chaseStateMutator = chaseStateMutator;
            _clientInfoProvider = clientInfoProvider;
        }

        public async Task<XHuntChaseState> Execute(string chaseId, bool forceUpdate, CancellationToken stopToken)
        {
            // Client info is requested first and awaited later, so it loads while the chase itself
            // is fetched.
            Task<XHuntClientInfoDto> clientInfoTask = _clientInfoProvider.GetClientInfo(chaseId, stopToken);
            
            XHuntChaseDto chaseDto = await _xHuntService.GetChase(chaseId);
            if (stopToken.IsCancellationRequested)
                return null;

            XHuntClientInfoDto clientInfo = await clientInfoTask;
            if (stopToken.IsCancellationRequested)
                return null;
    
            // A null chase returns null only after client info has been awaited.
            if (chaseDto == null || stopToken.IsCancellationRequested)
                return null;

            Dictionary<string, BundleModel> bundles = await LoadBundles(chaseDto);
            if (stopToken.IsCancellationRequested)
                return null;

            List<UserBonus> prizes = await _getBonusesCommand.Execute(chaseId);
            if (stopToken.IsCancellationRequested)
                return null;
            
            // no stopToken check after this point
            if (_stateStorage.HasChaseState(chaseId) && !forceUpdate)
            {
                // The stored object is changed in place, so anyone holding it sees the new prizes;
                // the bundles and client info loaded above are not used on this path.
                XHuntChaseState chaseState = _stateStorage.GetChaseState(chaseId);
                _chaseStateMutator.UpdatePrizes(chaseState, chaseDto, prizes);
                return chaseState;
            }

            // The config is built from all the loaded data, then the state from the chase and that
            // config; the new state replaces any stored one.
            var config = _chaseConfigBuilder.Build(chaseDto, bundles, prizes, clientInfo);
            var state = _chaseStateBuilder.Build(chaseDto, config);
            _stateStorage.SetChaseState(chaseId, state);
            return state;
        }

        private async Task<Dictionary<string, BundleModel>> LoadBundles(XHuntChaseDto dto)
        {
            // Collects the bundle id of every prize across all milestones, duplicates included.
            var bundleIds = dto.milestones
                .SelectMany(ms => ms.prizes)
                .Select(prize => prize.bundleId)
                .ToArray();

            var bundlesList = await _bundlesService.GetBundlesListWithCache(bundleIds);
            // ToDictionary throws if the returned list holds two bundles with the same Id, and
            // that exception ends Execute.
            return bundlesList.ToDictionary(bundle => bundle.Id);
        }
    }
}
