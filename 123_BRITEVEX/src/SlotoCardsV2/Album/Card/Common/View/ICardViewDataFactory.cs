/*
 * Builds view data for cards from a card state in four forms: plain card data, card data with an
 * explicit availability, indication-only data, and combined indicated data. Flags left unset are
 * false, the view type is Small and the bingo type is None.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    internal interface ICardViewDataFactory
    {
        /// <summary>
        /// Takes no availability argument, so alwaysShowAvailable is its only availability input;
        /// it is also the only method with needShowRarityMarks.
        /// </summary>
        CardViewData CreateViewData(
            CardState cardState,
            CardAnimationType animationType,
            CardViewType cardViewType = CardViewType.Small,
            bool alwaysShowAvailable = false,
            bool ignoreShinyVersion = false,
            bool needShowRarityMarks = false);

        /// <summary>
        /// Takes the availability directly, so it has no alwaysShowAvailable or rarity flag.
        /// </summary>
        CardViewData CreateViewDataWithAvailability(
            CardState cardState,
            CardAnimationType animationType,
            CardAvailability availability,
            CardViewType cardViewType = CardViewType.Small,
            bool ignoreShinyVersion = false);

        /// <summary>
        /// The only method without an animation type or view type; it adds counter, limited,
        /// trigger type and inner circle inputs.
        /// </summary>
        CardIndicationViewData CreateIndicationViewData(
            CardState cardState,
            bool counterEnabled = false,
            BingoCardIndicationType bingoIndicationType = BingoCardIndicationType.None,
            bool ignoreShinyVersion = false,
            bool possibleShinyIndication = false,
            bool limited = false,
            string triggerType = "",
            bool isInnerCircle = false);

        /// <summary>
        /// Shares the counter, bingo and shiny inputs of the indication method and adds an
        /// animation type and view type, but it has no limited, trigger type or inner circle
        /// inputs.
        /// </summary>
        IndicatedCardViewData CreateIndicatedViewData(
            CardState cardState,
            CardAnimationType animationType,
            bool counterEnabled = false,
            BingoCardIndicationType bingoIndicationType = BingoCardIndicationType.None,
            CardViewType cardViewType = CardViewType.Small,
            bool ignoreShinyVersion = false,
            bool possibleShinyIndication = false);
    }
}
