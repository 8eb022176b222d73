/*
 * Names the complete-animation notification, with the same value as the bar contract.
 */
namespace BRITEVEX.Dashes.Bank.Contracts
{
    static class EventBusContractsEvents
    {
        public const string PlayCompleteAnimationNotification = "PlayCompleteAnimation";
    }
}
