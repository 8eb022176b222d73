using DynamicConfig;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Common.Configuration
{
    /// <summary>
    /// The clan album's cards-received timings and limits from the dynamic config, under the "clan_album" keys the
    /// common cards-received config reads its login time from (the other key names are taken from the members' names).
    /// </summary>
    internal class ClansCardsReceivedConfig : IClansCardsReceivedConfig
    {
        private const double DefaultTriggerTime = 15000d;
        private const int DefaultCardsAccumulationLimit = 30;

        public ClansCardsReceivedConfig(IDynamicConfig dynamicConfig)
        {
            LoginTriggerTime = dynamicConfig.TryGet("clan_album:login_trigger_time", out double login) ? login : DefaultTriggerTime;
            LobbyTriggerTime = dynamicConfig.TryGet("clan_album:lobby_trigger_time", out double lobby) ? lobby : DefaultTriggerTime;
            SlotTriggerTime = dynamicConfig.TryGet("clan_album:slot_trigger_time", out double slot) ? slot : DefaultTriggerTime;
            CardsAccumulationLimit = dynamicConfig.TryGet("clan_album:cards_accumulation_limit", out int limit) ? limit : DefaultCardsAccumulationLimit;
            AceTriggerEnabled = !dynamicConfig.TryGet("clan_album:ace_trigger_enabled", out bool aceEnabled) || aceEnabled;
            SayThanksAssetId = dynamicConfig.Get<string>("clan_album:say_thanks_asset_id");
        }

        public double LoginTriggerTime { get; }

        public double LobbyTriggerTime { get; }

        public double SlotTriggerTime { get; }

        public int CardsAccumulationLimit { get; }

        public bool AceTriggerEnabled { get; }

        public string SayThanksAssetId { get; }
    }
}
