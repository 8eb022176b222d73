/*
 * Converts card type strings to SlotoCardType values and back through one fixed map.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class CardTypeConverter
    {
        private readonly Dictionary<string, SlotoCardType> _map;

        public CardTypeConverter()
        {
            _map = new Dictionary<string, SlotoCardType>()
            {
                { "SIMPLE", SlotoCardType.SIMPLE },
                { "GOLD", SlotoCardType.GOLD },
                { "ACE", SlotoCardType.ACE },
                { "PUZZLE", SlotoCardType.PUZZLE },
                { "SHINY", SlotoCardType.SHINY }
            };
        }

        public SlotoCardType ConvertToCardType(string cardType)
        {
            // Matching is case-sensitive, so "gold" gives NONE. A null cardType makes ContainsKey
            // throw ArgumentNullException.
            if (_map.ContainsKey(cardType))
            {
                return _map[cardType];
            }
            return SlotoCardType.NONE;
        }

        public string ConvertToString(SlotoCardType cardType)
        {
            // A reverse linear scan. NONE, or any other unmapped value, gives an empty string.
            foreach (var key in _map.Keys)
            {
                if (_map[key] == cardType)
                {
                    return key;
                }
            }

            return string.Empty;
        }
    }
}
