// Stand-in written from the program's callers: BRITEVEX.ClansChallenges.API.Contracts.ContractsExtensions is used here but not held by this program.

namespace BRITEVEX.ClansChallenges.API.Contracts
{
    public static partial class ContractsExtensions
    {
        public static global::System.Threading.Tasks.Task PublishRequestWithoutResponseSafe(this global::EventBus.IEventBusService self, string arg0, string arg1, global::BRITEVEX.SlotoCardsV2.Contracts.OpenShinyWandRequest request, global::System.Threading.CancellationToken cancellationToken) => default;
    }
}
