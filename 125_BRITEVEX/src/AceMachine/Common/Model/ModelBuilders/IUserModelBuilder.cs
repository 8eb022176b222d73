/*
 * Declares one conversion from a UserDto into a UserModel.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IUserModelBuilder
    {
        UserModel Build(UserDto userDto);
    }
}
