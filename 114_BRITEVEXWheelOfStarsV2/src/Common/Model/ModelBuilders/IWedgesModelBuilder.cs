/*
 * Maps wedge transfer objects to wedge models, either as an array or one at a time with its index.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    public interface IWedgesModelBuilder
    {
        WedgeModel[] Build(WedgeDto[] wedgeDtos);
        WedgeModel Build(WedgeDto wedgeDto, int index);
    }
}
