/*
 * Internal event-bus event name string for a jar purchase notification.
 */
namespace BRITEVEX.FeatureOffer.Contracts {
    internal static class EventBusContractsEvents {
        public const string JarBoughtNotification = "JarBought";
    }
}
