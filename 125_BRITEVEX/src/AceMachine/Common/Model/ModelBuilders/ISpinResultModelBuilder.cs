/*
 * Declares one conversion from a SpinResultDto into a SpinResultModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface ISpinResultModelBuilder
    {
        SpinResultModel Build(SpinResultDto spinResultDto);
    }
}
