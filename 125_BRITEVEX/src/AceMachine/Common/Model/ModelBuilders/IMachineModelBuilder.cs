/*
 * Declares one conversion from a ConfigurationDto into a MachineModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IMachineModelBuilder
    {
        MachineModel Build(ConfigurationDto configurationDto);
    }
}
