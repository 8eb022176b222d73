/*
 * Converts card DTOs into a CardsModel, with one CardModel per DTO in input order. Each card's
 * prices are built through IPriceModelBuilder, also in order.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal class CardsModelBuilder : ICardsModelBuilder
	{
		private readonly IPriceModelBuilder _priceModelBuilder;

		public CardsModelBuilder(IPriceModelBuilder priceModelBuilder)
		{
			_priceModelBuilder = priceModelBuilder;
		}

		public CardsModel Build(CardDto[] cardsDto, ChooseForMeDto[] chooseForMeDto)
		{
			var cardModels = new List<CardModel>(cardsDto.Length);

			foreach (var cardDto in cardsDto)
			{
				var priceModels = new List<PriceModel>(cardDto.prices.Length);
				foreach (var priceDto in cardDto.prices) { priceModels.Add(_priceModelBuilder.Build(priceDto)); }

				// The choose-for-me amount comes from the first entry with the same id. A null
				// array or no matching id gives 0. The search is repeated for each card.
				var chooseForMe = chooseForMeDto?.FirstOrDefault(c => c.id == cardDto.id)?.amount ?? 0;

				cardModels.Add(new CardModel(cardDto.id, cardDto.amount, chooseForMe, cardDto.rarity, cardDto.type, priceModels.ToArray()));
			}

			return new CardsModel(cardModels);
		}
	}
}
