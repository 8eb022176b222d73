/*
 * Builds wheel models from wheel transfer objects, and a single wheel model from a wheel spin
 * object.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal interface IWheelsModelBuilder
    {
        WheelModel[] Build(WheelDto[] wheels);
        WheelModel BuildWheelSpin(WheelSpinDto wheels);
    }
}
