// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using BRITEVEX.FeatureMachineCommon.Common.Service.Dto;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.ModelBuilders
{
    /// <summary>
    /// Turns a state DTO into a game state model, handing its configuration to the machine model
    /// builder and its user to the user model builder.
    /// </summary>
    public class GameStateModelBuilder : IGameStateModelBuilder
    {
        private readonly IMachineModelBuilder _machineModelBuilder;
        private readonly IUserModelBuilder _userModelBuilder;

        public GameStateModelBuilder(IMachineModelBuilder machineModelBuilder, IUserModelBuilder userModelBuilder)
        {
            _machineModelBuilder = machineModelBuilder;
            _userModelBuilder = userModelBuilder;
        }

        /// <summary>
        /// Nothing is checked here: a null dto throws, and its parts pass to the builders as they
        /// are.
        /// </summary>
        public GameStateModel Build(StateDto dto) =>
            new GameStateModel(_machineModelBuilder.Build(dto.configuration), _userModelBuilder.Build(dto.user));
    }
}
