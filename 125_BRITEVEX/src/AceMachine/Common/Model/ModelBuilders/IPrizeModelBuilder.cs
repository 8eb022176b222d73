/*
 * Declares one conversion from a PrizeDto into a PrizeModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IPrizeModelBuilder
    {
        PrizeModel Build(PrizeDto prizeDto);
    }
}
