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

namespace BRITEVEX.SlotoCardsV2.CardsReceivedAccumulation.Common.Notifier
{
    /// <summary>
    /// A trigger type that names both the trigger and the cards trigger type it fired for: "base:original".
    /// </summary>
    internal class CardsReceivedAccumulationTriggerTypeExtractor : ICardsReceivedAccumulationTriggerTypeExtractor
    {
        private const string Separator = ":";

        public string BuildCompositeTriggerType(string baseTriggerType, string originalTriggerTypee) =>
            baseTriggerType + Separator + originalTriggerTypee;

        /// <summary>The cards trigger type of a composite one; a type not made from the base is given back as it is.</summary>
        public string ExtractTriggerType(string baseTriggerType, string compositeTriggerType)
        {
            var prefix = baseTriggerType + Separator;
            return compositeTriggerType.StartsWith(prefix, StringComparison.Ordinal)
                ? compositeTriggerType.Substring(prefix.Length)
                : compositeTriggerType;
        }
    }
}
