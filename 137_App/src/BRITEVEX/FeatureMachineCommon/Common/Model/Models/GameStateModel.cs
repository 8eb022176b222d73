// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    public class GameStateModel
    {
        public GameStateModel(MachineModel machine, UserModel user)
        {
            Machine = machine;
            User = user;
        }

        public MachineModel Machine { get; }
        public UserModel User { get; }
    }
}
