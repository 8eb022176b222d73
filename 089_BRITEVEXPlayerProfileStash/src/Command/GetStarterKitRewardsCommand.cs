/*
 * Asks the SlotoCards service over the event bus for details of the collectible packages
 * referenced by the stash page's reward-bearing items. Execute keeps only items that have rewards,
 * collects their nonzero package ids as strings and sends a single GetCollectiblesPackagesInfo
 * request. It returns AllPackagesInfoDto.Empty when no item has rewards or when the token is
 * cancelled during the call.
 */
using EventBus.Extensions.RemoteApi;
using BRITEVEX.AutofacExtensions.Commands;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.SlotoCards.API.Commands.Params;
using BRITEVEX.SlotoCards.API.Model;
using Monosyne.Ext;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.Stash.Command
{
    public class GetStarterKitRewardsCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public GetStarterKitRewardsCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        public async Task<AllPackagesInfoDto> Execute(StashPageModel stashPageModel, CancellationToken cancellationToken)
        {
            // This query is deferred, so Any and SelectMany below each enumerate the items again.
            var stashStarterItems = stashPageModel.Items
                .Where(i => i.Rewards != null);

            if (stashStarterItems.Any())
            {
                // Package id 0 is skipped. If every reward has id 0, the request is still sent
                // with an empty array.
                var packageIds = stashStarterItems.SelectMany(s => s.Rewards
                    .Where(r => r.SkuData.PackageId != 0).Select(r => r.SkuData.PackageId.ToString()));

                var getCollectiblesPackagesInfoCommandParams = new GetCollectiblesPackagesInfoCommandParams
                {
                    PackageIds = packageIds.ToArray()
                };

                // The injected proxy must really be an EventBusCommandsProxy<object, object>, or
                // this cast throws. The cancellation token is not passed to the call.
                var task = await ((EventBusCommandsProxy<object, object>)_commandProxy).Execute("BRITEVEX.SlotoCards", "GetCollectiblesPackagesInfo", getCollectiblesPackagesInfoCommandParams);

                if (!cancellationToken.IsCancellationRequested)
                {
                    return (AllPackagesInfoDto)task;
                }
            }

            return AllPackagesInfoDto.Empty;
        }
    }
}
