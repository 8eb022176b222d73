using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Command.LaunchGame
{
    /// <summary>A request to launch a game ("BRITEVEX.Machines:MachinesActivity"/"LaunchGame") from its icon, and where from.</summary>
    public class LaunchGameParams
    {
        public GameIconViewModel GameIconViewModel { get; set; }

        public GameLaunchSource LaunchSource { get; set; }
    }
}
