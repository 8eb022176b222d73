using BRITEVEX.AceMachine.Common.Model.Models;
using BRITEVEX.AceMachine.Common.Service.Dto;

namespace BRITEVEX.AceMachine.Common.Model.ModelBuilders
{
    internal interface IUserModelBuilder
    {
        /// <summary>
        /// Maps the user dto to a user model.
        /// </summary>
        UserModel Build(UserDto userDto);
    }
}
