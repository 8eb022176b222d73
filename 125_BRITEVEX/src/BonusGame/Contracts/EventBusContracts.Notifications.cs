/*
 * Bonus game event-name constant, internal to the assembly and in a partial class.
 */
namespace BRITEVEX.BonusGame.Contracts
{
    internal static partial class EventBusContractsEvents
    {
        public const string AwaitAndPlayBonusNotification = "AwaitAndPlayBonus";
    }
}
