// Written from the program's callers (125/Adventures): a card pack's card type name, as the cards server gives it, to its
// SlotoCardType. The names are the ones 123's SlotoCardsV2 CardTypeConverter reads; SIMPLE as SlotoCard is guessed.
using System.Collections.Generic;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.API.Util
{
    public partial class CardTypeConverter
    {
        private static readonly Dictionary<string, SlotoCardType> Types = new Dictionary<string, SlotoCardType>
        {
            { "SIMPLE", SlotoCardType.SlotoCard },
            { "GOLD", SlotoCardType.Gold },
            { "ACE", SlotoCardType.Ace },
            { "PUZZLE", SlotoCardType.Puzzle },
            { "SHINY", SlotoCardType.Shiny },
        };

        /// <summary>An unknown name is Empty.</summary>
        public virtual SlotoCardType ConvertToCardType(string typeName) =>
            typeName != null && Types.TryGetValue(typeName, out var type) ? type : SlotoCardType.Empty;
    }
}
