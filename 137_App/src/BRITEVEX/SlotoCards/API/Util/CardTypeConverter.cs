// Written from the program's callers (125/Adventures): a card pack's card type name, as the cards server gives it, to its
// SlotoCardType. The names are 123's SlotoCardTypeNames, as its SlotoCardsV2 CardTypeConverter reads them; SIMPLE as
// SlotoCard is guessed.
using System.Collections.Generic;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCards.API.Util
{
    public partial class CardTypeConverter
    {
        private static readonly Dictionary<string, SlotoCardType> Types = new Dictionary<string, SlotoCardType>
        {
            { SlotoCardTypeNames.Simple, SlotoCardType.SlotoCard },
            { SlotoCardTypeNames.Gold, SlotoCardType.Gold },
            { SlotoCardTypeNames.Ace, SlotoCardType.Ace },
            { SlotoCardTypeNames.Puzzle, SlotoCardType.Puzzle },
            { SlotoCardTypeNames.Shiny, SlotoCardType.Shiny },
        };

        /// <summary>An unknown name is Empty.</summary>
        public virtual SlotoCardType ConvertToCardType(string typeName) =>
            typeName != null && Types.TryGetValue(typeName, out var type) ? type : SlotoCardType.Empty;
    }
}
