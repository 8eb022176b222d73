/*
 * Builds the wild card popup view data from game info: one set entry per set, with one item per
 * wedge. Each set entry also gets the set name, a formatted coin reward line and a logo url. An
 * item counts as existing when its card count is above zero, and as selected when its card id
 * equals the given id.
 */
using System.Linq;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Card.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.View.ViewData;
using BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model;
using BRITEVEX.TextResources;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
	internal class WildCardsViewDataFactory : IWildCardsViewDataFactory
	{
		private readonly ICardViewDataFactory _cardViewDataFactory;
		private readonly IAlbumUrlResolver _urlResolver;
		private readonly IValueFormatter _valueFormatter;
		private readonly IAlbumRewardProvider _albumRewardProvider;

		public WildCardsViewDataFactory(ICardViewDataFactory cardViewDataFactory,
			IAlbumUrlResolver urlResolver,
			IAlbumRewardProvider albumRewardProvider)
		{
			_cardViewDataFactory = cardViewDataFactory;
			_urlResolver = urlResolver;
			// The formatter is built here from the remote currency symbol, not injected like the
			// other helpers.
			_valueFormatter = new CommaSeparatedRangeFormatter(Remote.CurrencySetting.Symbol);
			_albumRewardProvider = albumRewardProvider;
		}

		public WildCardsViewData CreateViewData(WildCardGameFullInfo gameInfo, int selectedCardId)
		{
			var setsData = gameInfo.Sets
				.Select(s => CreateSetViewData(gameInfo.AlbumId, s, selectedCardId))
				.ToList();

			return new WildCardsViewData(setsData);
		}

		private WildCardSetViewData CreateSetViewData(int albumId, WildCardSetInfo setInfo, int selectedCardId)
		{
			var itemsData = setInfo.Wedges.Select(w => CreateItemViewData(w, selectedCardId)).ToList();
			var title = setInfo.State.Config.Name;
			
			// The reward is looked up by album id and set state id, so each set shows its own coin
			// amount.
			var coinsReward = _albumRewardProvider.GetSetCoinsReward(albumId, setInfo.State.Id);
			var formattedReward = _valueFormatter.Format(coinsReward);
			// The formatted amount goes into the localized set-reward text, and a plus sign is put
			// in front.
			var coinsTitle = "+" + string.Format(AppResources.SlotoCards_SetReward, formattedReward);
			var logoUrl = _urlResolver.GetAlbumSetTitleLogoUrl(setInfo.State.Config);
			
			return new WildCardSetViewData(itemsData, title, coinsTitle, logoUrl);
		}

		private WildCardItemViewData CreateItemViewData(WildCardWedgeInfo wedgeInfo, int selectedCardId)
		{
			var cardData = _cardViewDataFactory.CreateViewData(wedgeInfo.CardState, CardAnimationType.Brief, CardViewType.Small, true, true);
			// A count of zero marks the card as missing; one or more marks it as owned.
			var exists = wedgeInfo.CardState.Count > 0;
			
			// The wedge id is kept on the item so the popup's result can report which wedge was
			// picked.
			return new WildCardItemViewData(cardData, exists, cardData.Id == selectedCardId, wedgeInfo.WedgeId);
		}
	}
}
