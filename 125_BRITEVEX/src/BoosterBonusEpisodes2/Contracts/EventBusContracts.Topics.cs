/*
 * Internal topic-name constant for the booster bonus, in a partial class.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.Contracts
{
    internal static partial class EventBusContractsTopics
    {
        public const string SMBoosterBonusTopic = "BRITEVEX.BoosterBonus";
    }
}
