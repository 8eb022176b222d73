/*
 * Reads per-trigger delays in seconds and the trigger-check interval from dynamic config, and maps
 * a trigger type to its delay.
 */
using DynamicConfig;
using BRITEVEX.PersonalOffers.API.Model;

namespace BRITEVEX.QuickBuyOffer.Settings {
    public class QuickBuyOfferTriggerSettings {
        private int trigger43Time;
        private int trigger45Time;
        private int trigger46Time;

        public int CheckTriggersTime;

        public QuickBuyOfferTriggerSettings(IDynamicConfig dynamicConfig) {
            // Unlike the panel settings, no fallback is set when TryGet fails; each field holds
            // whatever TryGet wrote to it.
            dynamicConfig.TryGet<int>("quick_buy_offer:time_in_payment_page_sec", out trigger43Time);
            dynamicConfig.TryGet<int>("quick_buy_offer:time_in_piggy_payment_page_sec", out trigger45Time);
            dynamicConfig.TryGet<int>("quick_buy_offer:time_from_enter_machine_sec", out trigger46Time);
            dynamicConfig.TryGet<int>("quick_buy_offer:time_check_all_triggers_in_machine_sec", out CheckTriggersTime);
        }

        public int GetTimeByTriggerType(TriggerType triggerType) {
            switch (triggerType) {
                case TriggerType.TimeInPaymentPage:
                    return trigger43Time;
                case TriggerType.TimeInPiggyPaymentPage:
                    return trigger45Time;
                case TriggerType.TimeFromEnterMachine:
                    return trigger46Time;
                // Any trigger type not listed above gets 0.
                default:
                    return 0;
            }
        }
    }
}
