/*
 * Booster bonus event-name constant; this partial class is distinct from the same-named one under
 * BonusGame.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.Contracts
{
    internal static partial class EventBusContractsEvents
    {
        public const string BoosterRewardDtoNotification = "BoosterRewardDto";
    }
}
