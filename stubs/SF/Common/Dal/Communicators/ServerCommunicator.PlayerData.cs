// Stand-in for the framework's server communicators (SF.Common.Dal.Communicators.ServerCommunicator), continued: the
// player data services that 125's parts address by stage_data keys no UriResolver line maps (the coin balance, the
// level, missions, mission boosters, time challenges, challenge points), each on its own path of the game server
// (missions, whose calls name their own path, on its root).
namespace SF.Common.Dal.Communicators
{
    public partial class ServerCommunicator
    {
        public static readonly ServerCommunicator UserScore = new ServerCommunicator(nameof(UserScore), "user_score");
        public static readonly ServerCommunicator LevelUp = new ServerCommunicator(nameof(LevelUp), "level_up");
        public static readonly ServerCommunicator Missions = new ServerCommunicator(nameof(Missions), string.Empty);
        public static readonly ServerCommunicator MissionBoosters = new ServerCommunicator(nameof(MissionBoosters), "mission_boosters");
        public static readonly ServerCommunicator TimeChallenges = new ServerCommunicator(nameof(TimeChallenges), "time_challenges");
        public static readonly ServerCommunicator ChallengesPoints = new ServerCommunicator(nameof(ChallengesPoints), "challenges_points");
    }
}
