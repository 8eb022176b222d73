/*
 * Builds a GameStateModel from a PreviewDto. The cards and the choose-for-me list go to
 * ICardsModelBuilder, the previous balance goes to IBalanceModelBuilder, and the two show flags
 * are copied as they are.
 */
using System;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal class GameStateModelBuilder : IGameStateModelBuilder
	{
        private readonly ICardsModelBuilder _cardsModelBuilder;
        private readonly IBalanceModelBuilder _balanceModelBuilder;

        public GameStateModelBuilder(
            ICardsModelBuilder cardsModelBuilder, IBalanceModelBuilder balanceModelBuilder)
        {
            _cardsModelBuilder = cardsModelBuilder;
            _balanceModelBuilder = balanceModelBuilder;
        }

        public GameStateModel Build(PreviewDto dto)
        {
            // Only a null cards array is rejected here. A null chooseForMeCards passes through,
            // and CardsModelBuilder treats it as zero amounts.
            if (dto.cards == null) { throw new Exception("PreviewDto is empty"); }

            return new GameStateModel(
                _cardsModelBuilder.Build(dto.cards, dto.chooseForMeCards),
                _balanceModelBuilder.Build(dto.previousBalance),
                dto.showInitialTitle, dto.showIntroTooltip);
        }
    }
}
