/*
 * Builds the data for the card info view from a card's state, the trading state and flags computed
 * by the presenter. The card visual comes from the shared card view data factory, with the
 * possible shiny mark shown only when the skin allows it and the card has a possible shiny
 * version. Texts and the timer flag follow from ownership count, card type and cooldown, and
 * GetCardTradeViewState picks which trade action the view offers.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter
{
	using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
	using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
	using BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor;
	using BRITEVEX.SlotoCardsV2.Album.Common.Model;
	using BRITEVEX.SlotoCardsV2.Common.Model.Config;
	using System;
	using System.Text.RegularExpressions;

	internal class CardInfoViewDataFactory : ICardInfoViewDataFactory
	{
		private readonly ICardViewDataFactory _cardViewDataFactory;
		private readonly BRITEVEX.Segmentation.API.IFeatureProvider _featureProvider;
		private readonly ICardInfoTexts _cardInfoTexts;

		public CardInfoViewDataFactory(
			ICardViewDataFactory cardViewDataFactory,
			BRITEVEX.Segmentation.API.IFeatureProvider featureProvider,
			ICardInfoTexts cardInfoTexts)
		{
			_cardViewDataFactory = cardViewDataFactory;
			_featureProvider = featureProvider;
			_cardInfoTexts = cardInfoTexts;
		}

		public CardInfoViewData CreateCardInfoViewData(CardState cardState, TradingState tradingState, bool giftingAvailable, bool isRequested, bool showPossibleShinyIndication)
		{
			var card = _cardViewDataFactory.CreateIndicatedViewData(cardState, CardAnimationType.Full, true, BingoCardIndicationType.None, CardViewType.Big,
				false, showPossibleShinyIndication && cardState.PossibleShinyVersion);
			string tradeTitle = GetCardInfoTitle(cardState);
			string tradeText = GetCardTradeText(cardState);
			// The timer is shown only for an unowned, tradable card during a cooldown with time
			// left.
			bool showTimer = cardState.Count == 0 && cardState.Config.IsTradable && tradingState.TradeAvailability == TradeAvailability.Cooldown && tradingState.TradingCooldown > 0;
			string howToGet = GetCardHowToGetText(cardState);
			string didYouKnow = cardState.Config.DidYouKnow;
			bool showShiningCardImage = cardState.Count == 0;

			var state = GetCardTradeViewState(cardState, tradingState, giftingAvailable, isRequested);

			return new CardInfoViewData(card, showTimer, showShiningCardImage, tradeTitle, tradeText, howToGet, didYouKnow, state);
		}

		private string GetCardInfoTitle(CardState cardState)
		{
			// Owned cards get no title; a count of zero or less shows the how-to-get title.
			if (cardState.Count <= 0)
				return _cardInfoTexts.TxtTitleHowToGetItText;
			return string.Empty;
		}

		private string GetCardTradeText(CardState cardState)
		{
			switch (cardState.Config.Type)
			{
				case SlotoCardType.Donatable:
					// Each template receives the symbol as argument {0}; owned cards get the sent
					// text and unowned ones the trade text.
					return string.Format(cardState.Count > 0 ? _cardInfoTexts.TxtCanNotSendSentAnText : _cardInfoTexts.TxtCanNotSendTradAnText, "$");
				case SlotoCardType.Exchangeable:
					return string.Format(cardState.Count > 0 ? _cardInfoTexts.TxtCanNotSendSentText : _cardInfoTexts.TxtCanNotSendTradText, "#");
				case SlotoCardType.Unique:
					// Unique cards show the duplicate text until the player holds two or more.
					return cardState.Count <= 1 ? _cardInfoTexts.TxtCanNotSendDuplicateText : string.Empty;
				default:
					return string.Empty;
			}
		}

		private string GetCardHowToGetText(CardState cardState)
		{
			// The header formats the card's rareness into its template and ends with a newline.
			var header = string.Format(_cardInfoTexts.TxtInformationHowToGetGetStarAseText, cardState.Config.Rareness) + "\n";
			// Only ace cards get the header, and only their text goes through Regex.Unescape, so
			// escape sequences such as \n become real characters.
			if (cardState.IsAceCard == false)
				return cardState.Config.HowToGet;

			return header + Regex.Unescape(cardState.Config.HowToGet);
		}

		private CardTradeViewState GetCardTradeViewState(CardState cardState, TradingState tradingState, bool giftingAvailable, bool isRequested)
		{		
			// Checks run in priority order: non-tradable, already requested, ask clan, then owned
			// states; the first match wins.
			if (!cardState.Config.IsTradable)
			{
				// Event cards always map to CanNotSendShiny, even without a shiny version.
				if (!cardState.HasShinyVersion && cardState.Config.Type != SlotoCardType.Event)
					return CardTradeViewState.CanNotSend;
				else
					return CardTradeViewState.CanNotSendShiny;

			}
				

			if (isRequested)
				return CardTradeViewState.RequestSent;

			// Asking the clan is offered only for an unowned card with no cooldown left, when
			// trading is idle or the player is not in a clan, and the segment feature is enabled.
			if (cardState.Count == 0 && (tradingState.TradeAvailability == TradeAvailability.None || tradingState.TradeAvailability == TradeAvailability.NotInClan) && tradingState.TradingCooldown <= 0 &&
				_featureProvider.IsSegmentIdEnabled(BRITEVEX.Segmentation.API.GameFeature.SlotoCardCardTradeAsk))
				return CardTradeViewState.AskClan;

			if (cardState.Count > 0)
			{
				// Example: Count 2 with gifting available and no shiny version gives CanSend;
				// Count 1 gives CanNotSend.
				bool hasBonusVersion = cardState.Count > 1;

				if (giftingAvailable)
				{
					if(hasBonusVersion)
					{
						if (!cardState.HasShinyVersion)
							return CardTradeViewState.CanSend;
						else
							return CardTradeViewState.CanSendShiny;
					}
					else 
					{
						if (!cardState.HasShinyVersion)
							return CardTradeViewState.CanNotSend;
						else
							return CardTradeViewState.CanNotSendShiny;
					}
					
				}
				else
				{
					// Without gifting, a card with a shiny version still shows CanNotSendShiny
					// instead of None.
					if (!cardState.HasShinyVersion)
						return CardTradeViewState.None;
					else
						return CardTradeViewState.CanNotSendShiny;
				}
			}

			// Unowned cards that cannot ask the clan show no trade action.
			return CardTradeViewState.None;
		}
	}
}
