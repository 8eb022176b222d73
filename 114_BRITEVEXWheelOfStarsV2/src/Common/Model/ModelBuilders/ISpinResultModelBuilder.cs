/*
 * Builds a spin result model from a spin transfer object; the selected and next wheel ids default
 * to -1 when they are not given.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.ModelBuilders
{
    internal interface ISpinResultModelBuilder
    {
        SpinResultModel Build(SpinDto spinDto, int selectedWheel = -1, int nextWheelId = -1);
    }
}
