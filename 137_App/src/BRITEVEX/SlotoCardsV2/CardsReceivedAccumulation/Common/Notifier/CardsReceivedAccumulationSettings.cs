/*
 * Reads the accumulation settings from the dynamic config once, at construction, and keeps them
 * fixed afterwards. A missing trigger types value gives no configs, and a missing time or limit
 * falls back to the defaults.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Api.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Settings;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Storage;
using BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Trigger;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using DynamicConfig;
using BRITEVEX.DynamicConfigConstants;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    /// <summary>
    /// The accumulation settings of the dynamic config: the cards trigger types held back (each "TYPE" or
    /// "TYPE:AfterRegular", comma separated; shown before the regular cards unless so marked), the time they are held
    /// (ms) and the cards a popup shows at most.
    /// </summary>
    internal class CardsReceivedAccumulationSettings : ICardsReceivedAccumulationSettings
    {
        /// <summary>
        /// The default is 60000 ms, one minute of holding, with at most 30 cards a popup.
        /// </summary>
        private const double DefaultTriggerTime = 60000;
        private const int DefaultCardsLimit = 30;

        public CardsReceivedAccumulationSettings(IDynamicConfig dynamicConfig)
        {
            // Example: "DAILY, BONUS:AfterRegular" gives DAILY with BeforeRegular and BONUS with
            // AfterRegular. A second part that does not parse as a position (the parse is
            // case-sensitive) also gives BeforeRegular, and any parts after the second are
            // ignored.
            MessageTriggerConfigs = (dynamicConfig.Get<string>(KeyName.CollectiblesAccumulationTriggerTypesKey) ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(entry => entry.Trim().Split(':'))
                .Select(parts => new AccumulationTriggerConfig(parts[0],
                    parts.Length > 1 && Enum.TryParse(parts[1], out CardsReceivedAccumulationPosition position)
                        ? position
                        : CardsReceivedAccumulationPosition.BeforeRegular))
                .ToArray();
            // The same TryGet pattern as the limit: a missing or unreadable value gives the
            // default, not zero.
            AccumulationTriggerTime = dynamicConfig.TryGet(KeyName.CollectiblesAccumulationTriggerTimeKey, out double time) ? time : DefaultTriggerTime;
            CardsLimit = dynamicConfig.TryGet(KeyName.CollectiblesAccumulationCardsLimitKey, out int limit) ? limit : DefaultCardsLimit;
        }

        public AccumulationTriggerConfig[] MessageTriggerConfigs { get; }

        public double AccumulationTriggerTime { get; }

        public int CardsLimit { get; }
    }
}
