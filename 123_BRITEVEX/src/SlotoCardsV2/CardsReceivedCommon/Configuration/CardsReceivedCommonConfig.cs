/*
 * Reads the login trigger time once at construction from the key "clan_album:login_trigger_time"
 * and falls back to 15000 when TryGet fails.
 */
using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Configuration
{
    internal class CardsReceivedCommonConfig : ICardsReceivedCommonConfig
    {
        private readonly double _loginTriggerTime;
        public double LoginTriggerTime => _loginTriggerTime;
        
        public CardsReceivedCommonConfig(IDynamicConfig dynamicConfig)
        {
            if (!dynamicConfig.TryGet("clan_album:login_trigger_time", out _loginTriggerTime))
                _loginTriggerTime = 15000d;
        }
    }
}
