/*
 * Holds the fixed overlay data drawn over one card: whether it is new, a ready-made
 * duplicate-count label, and flags for the counter, bingo, shiny, limited, clans and inner-circle
 * indications. Every value is set once in the constructor and read through getter-only properties.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View {
    public class CardIndicationViewData {
        /// <summary>
        /// The clans and inner-circle flags default to false, so callers that have no use for them
        /// may leave them out.
        /// </summary>
        public CardIndicationViewData(int id, bool isNew, string cardsCount, bool counterIndicationEnabled,
            BingoCardIndicationType bingoCardIndicationType, bool possibleShinyIndication, bool isLimited, bool isClans = false, bool isInnerCircle = false) {
            Id = id;
            IsNew = isNew;
            CardsCount = cardsCount;
            CounterIndicationEnabled = counterIndicationEnabled;
            BingoIndicationType = bingoCardIndicationType;
            PossibleShinyIndication = possibleShinyIndication;
            IsLimited = isLimited;
            IsClans = isClans;
            IsInnerCircle = isInnerCircle;
        }

        public int Id { get; }
        public bool IsNew { get; }
        public bool IsClans { get; }
        public bool IsInnerCircle { get; }
        /// <summary>
        /// Already formatted text such as "+2", or an empty string when there are no duplicates to
        /// show; the factory in this folder builds it.
        /// </summary>
        public string CardsCount { get; }
        public bool CounterIndicationEnabled { get; }
        public BingoCardIndicationType BingoIndicationType { get; }
        public bool PossibleShinyIndication { get; }
        public bool IsLimited { get; }
    }
}
