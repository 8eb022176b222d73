/*
 * Turns a card state into the data needed to draw a card face and its indication overlay.
 * CreateViewData and CreateViewDataWithAvailability run the same steps: pick the displayed type,
 * drop the animation on closed cards, choose the regular or shiny image, build a mask URL for
 * shiny cards and pick the layout version from the album id. They differ only in whether
 * availability is worked out from the owned count or passed in. CreateIndicatedViewData calls
 * CreateViewData and CreateIndicationViewData and pairs their results, and every URL comes from
 * the injected resolver.
 */
using System;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using Monosyne;
using SlotoCardsV2Settings = BRITEVEX.SlotoCardsV2.API.Model.SlotoCardsV2Settings;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View {
    class CardViewDataFactory : ICardViewDataFactory {
        private readonly ICardUrlResolver _cardUrlResolver;

        public CardViewDataFactory(ICardUrlResolver urlResolver) {
            _cardUrlResolver = urlResolver;
        }

        public CardViewData CreateViewData(CardState cardState, CardAnimationType animationType, CardViewType cardViewType = CardViewType.Small,
                                           bool alwaysShowAvailable = false, bool ignoreShinyVersion = false, bool needShowRarityMarks = false) {
            // A card whose own config type is Shiny shows ExternalCardType instead of its config
            // type.
            SlotoCardType cardType = GetCardType(cardState);
            // Owning at least one copy opens the card, and alwaysShowAvailable opens it even at a
            // count of zero.
            CardAvailability availability = GetCardAvailability(cardState.Count, alwaysShowAvailable);
            // A closed card always gets no animation, whatever animation the caller asked for.
            animationType = ValidatedAnimationType(animationType, availability);
            // The shiny image is used only when a shiny version exists and the caller did not ask
            // to ignore it.
            var useShinyUrl = cardState.HasShinyVersion && !ignoreShinyVersion;
            // A card whose own config type is Shiny counts as shiny even when ignoreShinyVersion
            // is set, so it still gets a mask URL.
            var isShiny = useShinyUrl || cardState.Config.Type == SlotoCardType.Shiny;
            string imageUrl = GetImageUrl(cardState, cardViewType, useShinyUrl);
            // Cards that are not shiny get an empty mask URL rather than null.
            string maskImageUrl = isShiny ? GetMaskImageUrl(cardState, cardViewType) : string.Empty;
            var viewVersion = GetViewVersion(cardState.Config.AlbumId);
            return new CardViewData(cardState.Id, cardType, viewVersion,
                availability, animationType, cardState.Config.Name, imageUrl,
                cardState.Config.Rareness, cardState.Config.FrameColor, isShiny, maskImageUrl);
        }

        /// <summary>
        /// Runs the same steps as CreateViewData, but availability comes from the caller, so the
        /// owned count is not read and there is no alwaysShowAvailable option.
        /// </summary>
        public CardViewData CreateViewDataWithAvailability(CardState cardState, CardAnimationType animationType, CardAvailability availability,
                                                           CardViewType cardViewType = CardViewType.Small, bool ignoreShinyVersion = false) {
            SlotoCardType cardType = GetCardType(cardState);
            animationType = ValidatedAnimationType(animationType, availability);
            var useShinyUrl = cardState.HasShinyVersion && !ignoreShinyVersion;
            var isShiny = useShinyUrl || cardState.Config.Type == SlotoCardType.Shiny;
            string imageUrl = GetImageUrl(cardState, cardViewType, useShinyUrl);
            string maskImageUrl = isShiny ? GetMaskImageUrl(cardState, cardViewType) : string.Empty;
            var viewVersion = GetViewVersion(cardState.Config.AlbumId);
            return new CardViewData(cardState.Id, cardType, viewVersion,
                availability, animationType, cardState.Config.Name, imageUrl,
                cardState.Config.Rareness, cardState.Config.FrameColor, isShiny, maskImageUrl);
        }

        public CardIndicationViewData CreateIndicationViewData(CardState cardState, bool counterEnabled = false, BingoCardIndicationType bingoIndicationType = BingoCardIndicationType.None,
                                          bool ignoreShinyVersion = false, bool possibleShinyIndication = false, bool limited = false, 
                                          string triggerType ="", bool isInnerCircle = false) {
            // When the shiny version is shown, the label counts regular and shiny duplicates
            // together. Otherwise it counts only regular duplicates.
            string cardsCountText = cardState.HasShinyVersion && !ignoreShinyVersion
                ? FormatCardWithShinyCount(cardState.Count, cardState.ShinyVersionInfo.ShinyCardState.Count)
                : FormatCardCount(cardState.Count);

            // If shiny version info exists, the new mark is hidden whenever a shiny version is
            // present. Without shiny info, IsNew is used unchanged.
            var isNew = cardState.ShinyVersionInfo != null ? cardState.IsNew && !cardState.HasShinyVersion : cardState.IsNew;
            // The null-conditional comparison is false when there is no shiny info, so a missing
            // shiny version never counts as a duplicate.
            var hasDoubles = cardState.Count > 1 || (cardState.ShinyVersionInfo?.ShinyCardState.Count > 1);
            // The counter shows only when the caller enables it and either version has more than
            // one copy.
            var counterIndicationEnabled = counterEnabled && hasDoubles;

            // Only the exact string CLANS_ALBUM marks a clans card, so the default empty trigger
            // type never does.
            var isClansCard = triggerType == "CLANS_ALBUM";

            return new CardIndicationViewData(cardState.Id, isNew, cardsCountText, counterIndicationEnabled, bingoIndicationType,
                possibleShinyIndication, limited, isClansCard, isInnerCircle);
        }
        
        public IndicatedCardViewData CreateIndicatedViewData(CardState cardState, CardAnimationType animationType, bool counterEnabled = false,
                           BingoCardIndicationType bingoIndicationType = BingoCardIndicationType.None, CardViewType cardViewType = CardViewType.Small,
                           bool ignoreShinyVersion = false, bool possibleShinyIndication = false) {
            // alwaysShowAvailable is passed as false, so availability here always follows the
            // owned count.
            var cardViewData = CreateViewData(cardState, animationType, cardViewType, false, ignoreShinyVersion);
            // Short-circuit order matters: ShinyVersionInfo is read only after the shiny version
            // is known to exist and not ignored.
            var isLimited = !ignoreShinyVersion && cardState.HasShinyVersion && cardState.ShinyVersionInfo.ShinyCardState.Config.IsLimited;
            // An empty trigger type and false are passed, so cards built here are never flagged as
            // clans or inner-circle cards.
            var indicationViewData = CreateIndicationViewData(cardState, counterEnabled, bingoIndicationType, ignoreShinyVersion, possibleShinyIndication, isLimited, "", false);
            return new IndicatedCardViewData(cardViewData, indicationViewData);
        }

        private SlotoCardType GetCardType(CardState cardState) {
            return cardState.Config.Type == SlotoCardType.Shiny ? cardState.ExternalCardType : cardState.Config.Type;
        }

        private CardAvailability GetCardAvailability(int count, bool alwaysShowAvailable) {
            return count > 0 || alwaysShowAvailable ? CardAvailability.Open : CardAvailability.Closed;
        }

        /// <summary>
        /// Album ids at or above the supported minimum use the current layout, and lower ids use
        /// the legacy one.
        /// </summary>
        private CardViewVersion GetViewVersion(int albumId) {
            return albumId >= SlotoCardsV2Settings.MinimumSupportedAlbum ? CardViewVersion.Current : CardViewVersion.Legacy;
        }

        private string GetImageUrl(CardState cardState, CardViewType cardViewType, bool useShinyUrl) {
            // Puzzle cards skip both the size choice and the shiny choice and always resolve
            // through the puzzle image URL.
            if(cardState.Config.Type == SlotoCardType.Puzzle)
                return _cardUrlResolver.GetPuzzleImageUrl(cardState.Config.ImageUrl);

            string cardImage = useShinyUrl ? cardState.ShinyVersionInfo.ShinyCardState.Config.ImageUrl : cardState.Config.ImageUrl;
            return cardViewType == CardViewType.Small
                ? _cardUrlResolver.GetSmallCardImageUrl(cardImage)
                : _cardUrlResolver.GetBigCardImageUrl(cardImage);
        }

        private string GetMaskImageUrl(CardState cardState, CardViewType cardViewType) {
            // A Shiny-typed card is its own mask source. Otherwise isShiny came from a shown shiny
            // version, and that version's image is used.
            string cardImage = cardState.Config.Type == SlotoCardType.Shiny
                ? cardState.Config.ImageUrl
                : cardState.ShinyVersionInfo.ShinyCardState.Config.ImageUrl;

            return cardViewType == CardViewType.Small
                ? _cardUrlResolver.GetSmallMaskImageUrl(cardImage)
                : _cardUrlResolver.GetBigMaskImageUrl(cardImage);
        }

        private CardAnimationType ValidatedAnimationType(CardAnimationType animationType, CardAvailability availability) {
            return availability == CardAvailability.Open ? animationType : CardAnimationType.None;
        }

        /// <summary>
        /// One copy or none shows nothing, and n copies show "+" and n−1. For example, a count of 3
        /// gives "+2".
        /// </summary>
        private string FormatCardCount(int count)=> count > 1 ? "+" + (count - 1).ToString() : string.Empty;

        private string FormatCardWithShinyCount(int count, int shinyCount) {
            // Example: 2 regular and 3 shiny copies give (2−1)+(3−1) = "+3", and 0 regular and 2
            // shiny give 0+(2−1) = "+1". With at most one copy of each, the label is empty.
            if(count > 1 || shinyCount > 1) {
                return $"+{(count > 0 ? count - 1 : 0) + shinyCount - 1}";
            }

            return string.Empty;
        }
    }
}
