/*
 * Event-bus topic and event names, plus the parameter and result types for the
 * set-personalized-ads request, each converting itself to or from a plain dictionary.
 */
using System.Collections.Generic;
using EventBus;
using EventBus.Events.Data;

namespace BRITEVEX.RewardedVideos.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMRewardedVideosTopic = "BRITEVEX.RewardedVideos";
    }

    internal static class EventBusContractsEvents
    {
        public const string SetPersonalizedAdsEnabledNotification = "SetPersonalizedAdsEnabled";
    }

    public class SetPersonalizedAdsEnabledParams : IFastDeserializable
    {
        public bool IsPersonalAdsEnabled;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Expects the IsPersonalAdsEnabled entry to hold a boxed bool; the cast throws if the
            // value is of another type.
            IsPersonalAdsEnabled = (bool) data["IsPersonalAdsEnabled"];
        }
    }

    public class SetPersonalizedAdsResult: IFastSerializable
    {
        public bool Successful;

        public IDictionary<string, object> Serialize()
        {
            // The result is sent as a single "Successful" entry.
            return new Dictionary<string, object>()
            {
                {"Successful", Successful}
            };
        }
    }
}
