/*
 * Builds CardsReceivedViewData from card states and a trigger type, with separate paths for clan
 * packages and regular ones. Each card becomes small, fully animated card view data plus
 * indication data carrying bingo status, the limited-set flag, the trigger type and inner-circle
 * membership. The package's ace status picks ace or regular ribbon texts. Auto close is kept only
 * for WILD_CARD packages or packages that are not special, and the share checkbox value comes from
 * the gamer settings.
 */
using JetBrains.Annotations;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.SlotoCardsBingo.API;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.ReceivedCard.Builder;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Service;
using System.Linq;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.ViewData
{
    [UsedImplicitly]
    internal class CardsReceivedViewDataFactory : ICardsReceivedViewDataFactory
    {
        private readonly ICardViewDataFactory _cardViewDataFactory;
        private readonly IGamerSettings _gamerSettings;
        private readonly ICardsReceivedTextsProvider _receivedTextsProvider;
        private readonly IReceivedCardStateBuilder _receivedCardStateBuilder;

        public CardsReceivedViewDataFactory(ICardViewDataFactory cardViewDataFactory, IGamerSettings gamerSettings, ICardsReceivedTextsProvider receivedTextsProvider, IReceivedCardStateBuilder receivedCardStateBuilder)
        {
            _cardViewDataFactory = cardViewDataFactory;
            _gamerSettings = gamerSettings;
            _receivedTextsProvider = receivedTextsProvider;
            _receivedCardStateBuilder = receivedCardStateBuilder;
        }


        public CardsReceivedViewData CreateClansViewData(CardState[] cardStates, string triggerType, IBingoCardsProvider bingoCardsProvider, bool isAutoClose)
        {
            // Clan card states are first passed through MakeAllCardsNew. The view data and the
            // ribbon's card count are both built from the returned states.
            cardStates = _receivedCardStateBuilder.MakeAllCardsNew(cardStates).ToArray();

            // default is passed for innerCircleCards, so clan cards are always created with the
            // inner-circle flag off.
            var cards = cardStates
                            .Select(c => CreateViewData(c, bingoCardsProvider, triggerType, default)).ToList();

            // Here a package counts as ace only when every card is an ace and there is at least
            // one card. A single ace mixed with regular cards gets regular ribbon text and is not
            // special unless the trigger makes it so.
            var isAce = cardStates.Any(c => c.IsAceCard) && !cardStates.Any(c => !c.IsAceCard);
            var isSpecial = IsSpecialPackage(isAce, triggerType);
            var isWildCard = triggerType == "WILD_CARD";
            // If isAutoClose is true, PAYMENT turns it false, while WILD_CARD keeps it true even
            // for an ace package. A false input always stays false.
            isAutoClose = isAutoClose && (isWildCard || !isSpecial);

            return new CardsReceivedViewData(cards
                , GetRibbonText(isAce, triggerType, cardStates.Length)
                , _gamerSettings.ShareCheckboxStateChecked
                , isAutoClose
                , false
                , default
                , default);
        }

        public CardsReceivedViewData CreateViewData(CardState[] cardStates, string triggerType, IBingoCardsProvider bingoCardsProvider, bool isAutoClose, bool showAce, int spinsTotal, GetAceSpinsCommandResponse spinsMap, int[] newCards, int[] innerCircleCards)
        {
            var cards = cardStates
                .Select(c => CreateViewData(c, bingoCardsProvider, triggerType, innerCircleCards)).ToList();

            // Unlike the clan path, any single ace card makes this an ace package.
            var isAce = cardStates.Any(c => c.IsAceCard);
            var isSpecial = IsSpecialPackage(isAce, triggerType);
            var isWildCard = triggerType == "WILD_CARD";
            isAutoClose = isAutoClose && (isWildCard || !isSpecial);

            return new CardsReceivedViewData(cards
                                            , GetRibbonText(isAce, triggerType, cardStates.Length)
                                            , _gamerSettings.ShareCheckboxStateChecked
                                            , isAutoClose
                                            , showAce
                                            , spinsTotal
                                            , spinsMap);
        }

        private IndicatedCardViewData CreateViewData(CardState cardState, IBingoCardsProvider bingoCardsProvider, string triggerType, int[] innerCircleCards)
        {
            var cardViewData = _cardViewDataFactory.CreateViewData(cardState, CardAnimationType.Full, CardViewType.Small, false, needShowRarityMarks: true);
            // A card is inner-circle when its Id appears in innerCircleCards; a null array means
            // no card is.
            var isInnerCircle = innerCircleCards != null && innerCircleCards.Contains(cardState.Id);
            var bingoIndicationType = GetBingoIndicationType(cardState.Id, bingoCardsProvider, triggerType);
            // Limited cards are marked as belonging to a set in the indication data.
            var isSet = cardState.Config.IsLimited;
            var cardIndicationViewData = _cardViewDataFactory
                            .CreateIndicationViewData(cardState, false, bingoIndicationType, false, false, isSet, triggerType, isInnerCircle);
            return new IndicatedCardViewData(cardViewData, cardIndicationViewData);
        }

        private static BingoCardIndicationType GetBingoIndicationType(int cardId, IBingoCardsProvider bingoCardsProvider, string triggerType)
        {
            // There is no bingo indication without a provider, or for the CLANS_TRADING, MERGE and
            // GIFT triggers.
            if (bingoCardsProvider == null ||
                triggerType == "CLANS_TRADING" ||
                triggerType == "MERGE" ||
                triggerType == "GIFT")
            {
                return BingoCardIndicationType.None;
            }

            var bingoTypeToIndicate = BingoCardIndicationType.None;
            // A null BingoCards list yields None. Otherwise the first bingo card with a matching
            // id decides, and any status other than 0 gives Complete.
            var bingoCard = bingoCardsProvider.BingoCards?.FirstOrDefault(c => c.CardId == cardId);
            if (bingoCard != null)
            {
                bingoTypeToIndicate = bingoCard.Status == 0 // New ~ not completed,'s it Pending
                    ? BingoCardIndicationType.Pending
                    : BingoCardIndicationType.Complete;
            }

            return bingoTypeToIndicate;
        }


        private CardsReceivedTextsModel GetRibbonText(bool isAce, string triggerType, int cardsNumber)
        {

            // Ace packages get text chosen by trigger only, while regular text also depends on how
            // many cards were received.
            if (!isAce)
            {
                return GetRegularRibbonText(triggerType, cardsNumber);
            }
            else
            {
                return GetAceRibbonText(triggerType);
            }

        }

        private CardsReceivedTextsModel GetRegularRibbonText(string triggerType, int cardsNumber)
        {
            return _receivedTextsProvider.GetRegularText(triggerType, cardsNumber);
        }

        private CardsReceivedTextsModel GetAceRibbonText(string triggerType)
        {
            return _receivedTextsProvider.GetAceText(triggerType);
        }

        /// <summary>
        /// Special means an ace package or a FINISH_TUTORIAL or PAYMENT trigger; in this factory it
        /// only affects auto close.
        /// </summary>
        private static bool IsSpecialPackage(bool isAce, string triggerType)
        {
            var specialTriggerIsTutorial = triggerType == "FINISH_TUTORIAL";
            var specialTriggerIsPayment = triggerType == "PAYMENT";

            return isAce || specialTriggerIsPayment || specialTriggerIsTutorial;
        }
        
    }
}
