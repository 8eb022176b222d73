/*
 * Internal topic-name constant for Casino Guard, in a partial class.
 */
namespace BRITEVEX.CasinoGuard.Contracts
{
    internal static partial class EventBusContractsTopics
    {
        public const string SMCasinoGuardTopic = "BRITEVEX.CasinoGuard";
    }
}
