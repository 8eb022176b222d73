/*
 * Declares one conversion from a StateDto into a GameStateModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IGameStateModelBuilder
    {
        GameStateModel Build(StateDto stateDto);
    }
}
