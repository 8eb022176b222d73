/*
 * Flow-name strings in snake case, so any comparison against them works on the exact text, such as
 * item_received for ItemReceived.
 */
namespace BRITEVEX.Auctions.EventStream
{
    public static class AuctionsFeatureFlows
    {
        public const string Introduction = "introduction";

        public const string ItemReceived = "item_received";

        public const string Widget = "widget";

        public const string Recovery = "recovery";

        public const string LobbyIcon = "lobby_icon";
    }
}
