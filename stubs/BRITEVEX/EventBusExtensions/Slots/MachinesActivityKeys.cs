// Stand-in for the framework's machine activity event keys, published on WorldAddressesWrapper.MachinesActivityAddress.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public static class MachinesActivityKeys
    {
        public const string Initialized = "Initialized";
        public const string Disposed = "Disposed";
        public const string SpinStarted = "SpinStarted";
        public const string TotalBetChanged = "TotalBetChanged";
    }
}
