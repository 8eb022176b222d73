/*
 * Fetches all-packages info for an array of package ids, taking a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Command
{
    public interface IGetStarterKitRewardsCommand
    {
        Task<AllPackagesInfoDto> Execute(string[] packageId, CancellationToken cancellationToken);
    }
}
