// The auctions' event names (BRITEVEX.Auctions.API.AuctionsEvents), which 125/Auctions' flows publish and subscribe: the
// internal ones of AuctionsEventBus (the same names, inherited), and the lobby icon's on the "Auctions" topic.
using BRITEVEX.Auctions.EventBus;

namespace BRITEVEX.Auctions.API
{
    public class AuctionsEvents : AuctionsEventBus
    {
        /// <summary>Asks the lobby icon flow to fetch the auction and ready its icon.</summary>
        public const string TriggerLobbyIconFlow = "TriggerLobbyIconFlow";

        /// <summary>The lobby shows the auction's icon (with AuctionsLobbyIconParameters).</summary>
        public const string ActivateLobbyIcon = "ActivateLobbyIcon";

        /// <summary>The lobby hides the auction's icon.</summary>
        public const string DeactivateLobbyIcon = "DeactivateLobbyIcon";
    }
}
