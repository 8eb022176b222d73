/*
 * Maps each UI flow name to a ConfigItem that pairs a remote asset tag with the media asset names
 * the loader fetches for that flow.
 */
using System;
using System.Collections.Generic;
using static BRITEVEX.Auctions.View.AssetConfigs.AuctionsDynamicAssetsComposer;

namespace BRITEVEX.Auctions.View.AssetConfigs
{
    public class AuctionsAssetsLoaderConfiguration: IAuctionsAssetsLoaderConfiguration
    {
        private readonly Dictionary<string, ConfigItem> _config = new Dictionary<string, ConfigItem>();

        public AuctionsAssetsLoaderConfiguration()
        {
            // The composer's list properties build a new array on every read, so no two entries
            // share an array instance.
            _config["introduction"] = new ConfigItem("auctions_introduction", ItemReceivedFlowImages);
            _config["item_received"] = new ConfigItem("auctions_item_received", ItemReceivedFlowImages);
            _config["recovery"] = new ConfigItem("auctions_main_screen", MainScreenAssets);
            _config["widget"] = new ConfigItem("auctions_widget", ItemReceivedFlowImages);
            _config["lobby_icon"] = new ConfigItem("auctions_inventory", new[]{ LobbyIcon });
        }

        public ConfigItem Get(string flowName)
        {
            // Lookup uses the dictionary's default ordinal, case-sensitive string comparison, and
            // any name not registered above fails here.
            if(!_config.ContainsKey(flowName))
                throw new InvalidOperationException("Please define assets configuration for flow " + flowName);

            return _config[flowName];
        }
    }
}
