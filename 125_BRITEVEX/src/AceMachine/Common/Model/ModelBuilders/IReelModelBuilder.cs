/*
 * Declares one conversion from a ReelStateDto into a ReelModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IReelModelBuilder
    {
        ReelModel Build(ReelStateDto userDto);
    }
}
