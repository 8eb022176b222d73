/*
 * Combines card and choose-for-me transfer objects into one cards model.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal interface ICardsModelBuilder
    {
        CardsModel Build(CardDto[] cardsDto, ChooseForMeDto[] chooseForMeDto);
    }
}
