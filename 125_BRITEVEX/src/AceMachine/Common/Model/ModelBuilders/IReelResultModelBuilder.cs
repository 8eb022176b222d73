using BRITEVEX.AceMachine.Common.Model.Models;
using BRITEVEX.AceMachine.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IReelResultModelBuilder
    {
        /// <summary>
        /// Maps one reel result dto to a reel result model.
        /// </summary>
        ReelResultModel Build(ReelResultDto reelResultDto);
    }
}
