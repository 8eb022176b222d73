/*
 * Holds the switch that turns on cancel-and-retry on network change.
 */
namespace BRITEVEX.Network.Settings
{
    public class HttpServiceNetworkChangeSettings
    {
        public bool RetryImmediatelyOnNetworkChange;
    }
}
