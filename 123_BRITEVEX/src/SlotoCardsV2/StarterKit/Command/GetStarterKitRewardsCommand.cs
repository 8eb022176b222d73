/*
 * Fetches collectible package info for a list of package ids by sending a
 * "GetCollectiblesPackagesInfo" command through the generic command proxy and casting the reply to
 * the packages DTO.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Command
{
    using System.Threading;
    using System.Threading.Tasks;
    using EventBusExtensions.Commands;
    using SlotoCards.API.Commands.Params;
    using SlotoCards.API.Model;

    public class GetStarterKitRewardsCommand : IGetStarterKitRewardsCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public GetStarterKitRewardsCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public async Task<AllPackagesInfoDto> Execute(string[] packageId, CancellationToken cancellationToken)
        {
            var request = new GetCollectiblesPackagesInfoCommandParams()
            {
                PackageIds = packageId
            };

            var response  = await _commandProxy.Execute("BRITEVEX.SlotoCards", "GetCollectiblesPackagesInfo", request);

            // The token is not passed to the proxy and is checked only after the reply arrives, so
            // a cancelled call returns AllPackagesInfoDto.Empty instead of throwing.
            if (!cancellationToken.IsCancellationRequested)
            {
                return (AllPackagesInfoDto) response;
            }

            return AllPackagesInfoDto.Empty;
        }
    }
}
