// Stand-in for the framework's server communicators (SF.Common.Dal.Communicators.ServerCommunicator), continued: the
// services of the timed events that their parts address by stage_data keys no UriResolver line maps (044's communal
// jackpot, 125's level rush, daily treats and level map), each on its own path of the game server.
namespace SF.Common.Dal.Communicators
{
    public partial class ServerCommunicator
    {
        public static readonly ServerCommunicator CommunalJackpot = new ServerCommunicator(nameof(CommunalJackpot), "communal_jackpot");
        public static readonly ServerCommunicator LevelRush = new ServerCommunicator(nameof(LevelRush), "level_rush");
        public static readonly ServerCommunicator DailyTreats = new ServerCommunicator(nameof(DailyTreats), "daily_treats");
        public static readonly ServerCommunicator LevelMap = new ServerCommunicator(nameof(LevelMap), "level_map");
    }
}
