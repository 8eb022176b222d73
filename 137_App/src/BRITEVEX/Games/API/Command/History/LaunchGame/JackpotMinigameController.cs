// Stand-in written from the program's callers: BRITEVEX.Games.API.Command.History.LaunchGame.JackpotMinigameController is used here but not held by this program.

namespace BRITEVEX.Games.API.Command.History.LaunchGame
{
    public partial class JackpotMinigameController
    {
        public virtual dynamic GameId { get; set; }
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse> MinigameResponseTask { get; set; }
        public virtual dynamic Result { get; set; }
    }
}
