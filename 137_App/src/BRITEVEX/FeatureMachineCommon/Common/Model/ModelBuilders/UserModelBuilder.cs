// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    public class UserModelBuilder : IUserModelBuilder
    {
        public UserModel Build(UserDto dto) =>
            dto == null ? new UserModel(0, 0, 0) : new UserModel(dto.spins, dto.multiplierCount, dto.multiplicationValue);
    }
}
