/*
 * Fetches the regular bonus through the event-bus command proxy, then refreshes the user's bonuses
 * to learn whether one of that type is held, and builds the store model from both. Cancellation is
 * checked once, after the proxy call; the token is not passed to the proxy or to Refresh.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RegularBonus.API.Model;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model;
using BRITEVEX.SlotoStore.Service.StoreBonus.Model.Builder;
using BRITEVEX.UserBonuses.API;

namespace BRITEVEX.SlotoStore.Service.StoreBonus
{
    public class SlotoStoreStoreBonusService : ISlotoStoreStoreBonusService
    {
        private readonly ISlotoStoreStoreBonusModelBuilder _storeBonusModelBuilder;
        private readonly IUserBonusService _userBonusService;
        private readonly GenericCommandProxy _commandProxy;
        
        public SlotoStoreStoreBonusService(ISlotoStoreStoreBonusModelBuilder storeBonusModelBuilder,
            IUserBonusService userBonusService,
            GenericCommandProxy commandProxy)
        {
            _storeBonusModelBuilder = storeBonusModelBuilder;
            _userBonusService = userBonusService;
            _commandProxy = commandProxy;
        }

        public async Task<SlotoStoreStoreBonusModel> RequestStoreBonus(CancellationToken cancellationToken)
        {
            // Module name, method name and bonus type address the command on the event bus; the
            // same type id is used for the fetch and for the user-bonus lookup.
            const string rpcEventBusModuleName = "RegularBonusEventBus";
            const string getBonusRpcMethodName = "GetRegularBonus";
            const BonusTypeId regularBonusTypeId = BonusTypeId.MultiLineBonus;
            
            var storeBonus = await _commandProxy.Execute<RegularBonusModel, BonusTypeId>(
                rpcEventBusModuleName, getBonusRpcMethodName, regularBonusTypeId);

            // Returning Empty here also skips the user-bonus refresh.
            if (cancellationToken.IsCancellationRequested)
            {
                return SlotoStoreStoreBonusModel.Empty;
            }

            // Refresh is awaited before GetBonuses so the lookup runs on the refreshed bonus list.
            await _userBonusService.Refresh();
            var isActive = _userBonusService
                .GetBonuses(regularBonusTypeId)
                .Any();

            // Holding any bonus of the type counts as active, which the builder turns into not
            // being on cooldown.
            return _storeBonusModelBuilder.Build(storeBonus, isActive);
        }
    }
}
