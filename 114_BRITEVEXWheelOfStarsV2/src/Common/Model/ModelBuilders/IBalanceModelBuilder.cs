/*
 * Builds one balance model from an array of balance transfer objects.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal interface IBalanceModelBuilder
    {
        BalanceModel Build(BalanceDto[] balanceDtos);
    }
}
