// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Dto.CreateJackpotMinigameProxy is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class CreateJackpotMinigameProxy
    {
        public virtual global::System.Threading.Tasks.Task<global::System.Tuple<global::System.Threading.Tasks.Task<global::BRITEVEX.Jackpot.API.Dto.JackpotCreateMinigameResponse>, global::BRITEVEX.Jackpot.API.Model.JackpotKind>> Execute(string arg0, string arg1, global::BRITEVEX.Jackpot.API.Dto.CreateJackpotMinigameCommandParameters createMinigameParameters) => default;
    }
}
