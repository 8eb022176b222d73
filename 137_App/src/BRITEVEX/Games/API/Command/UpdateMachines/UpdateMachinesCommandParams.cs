using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Command.UpdateMachines
{
    /// <summary>What "BRITEVEX.Games:MachinesService"/"UpdateMachines" fetches (a machine type) and where it puts it.</summary>
    public class UpdateMachinesCommandParams
    {
        public string MachineType;
        public IGamesRepository GamesRepository;
        public UpdateMachinesParams AdditionalParameters;
    }
}
