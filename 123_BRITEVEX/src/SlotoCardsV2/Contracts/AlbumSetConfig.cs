/*
 * Configures one album set with its background and logo addresses and its cards. Serialization
 * nests each card's dictionary in an array under Cards.
 */
using System.Collections.Generic;
using System.Linq;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoCardsV2.Contracts
{
    public class AlbumSetConfig : IFastSerializable
    {
        public int SetId;
        public string BackgroundUrl;
        public string LogoUrl;
        
        public AlbumCardConfig[] Cards;

        public IDictionary<string, object> Serialize() => new Dictionary<string, object>
        {
            { "SetId", SetId },
            { "BackgroundUrl", BackgroundUrl },
            { "LogoUrl", LogoUrl },
            {
                "Cards",
                Cards.Select(f => (IDictionary<string, object>)f.Serialize()).ToArray()
            },
        };
    }
}
