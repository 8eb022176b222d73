// What the lobby's auction icon shows (BRITEVEX.Auctions.API.AuctionsLobbyIconParameters), published with
// AuctionsEvents.ActivateLobbyIcon by 125/Auctions' lobby icon flow: the auction's end, its item's asset and the icon's asset.
using System;

namespace BRITEVEX.Auctions.API
{
    public class AuctionsLobbyIconParameters
    {
        public AuctionsLobbyIconParameters(DateTime expiration, string assetId, string iconAssetName)
        {
            Expiration = expiration;
            AssetId = assetId;
            IconAssetName = iconAssetName;
        }

        public DateTime Expiration { get; }

        public string AssetId { get; }

        public string IconAssetName { get; }
    }
}
