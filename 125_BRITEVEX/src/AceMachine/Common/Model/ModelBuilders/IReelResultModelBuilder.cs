/*
 * Declares one conversion from a ReelResultDto into a ReelResultModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IReelResultModelBuilder
    {
        ReelResultModel Build(ReelResultDto reelResultDto);
    }
}
