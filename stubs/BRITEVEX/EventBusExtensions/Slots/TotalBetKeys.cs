// Stand-in for the framework's total bet event keys, published on WorldAddressesWrapper.TotalBetAddress.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public static class TotalBetKeys
    {
        public const string GetTotalBet = "GetTotalBet";
    }
}
