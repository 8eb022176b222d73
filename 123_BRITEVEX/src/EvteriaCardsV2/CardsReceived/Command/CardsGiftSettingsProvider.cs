/*
 * Supplies the gift wait timeout, read once in the constructor from dynamic config in
 * minutes:seconds.milliseconds form, such as "00:20.000". When the lookup fails, the timeout falls
 * back to 20 seconds.
 */
using System;
using DynamicConfig;
using DynamicConfig.DocExample;
using DynamicConfig.Runtime;
using BRITEVEX.DynamicConfigConstants;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
    internal class CardsGiftSettingsProvider : ICardsGiftSettingsProvider
    {
        private const string TimeSpanFormat = @"mm\:ss\.fff";
        private readonly TimeSpan _giftTimeOut;

        public CardsGiftSettingsProvider(IDynamicConfig dynamicConfig)
        {
            if (!dynamicConfig.TryGetTimeSpan(KeyName.CollectiblesGiftTimeoutKey, TimeSpanFormat, out _giftTimeOut))
            {
                _giftTimeOut = TimeSpan.FromMilliseconds(20_000);
            }
        }

        public TimeSpan GiftTimeOut => _giftTimeOut;
    }
}
