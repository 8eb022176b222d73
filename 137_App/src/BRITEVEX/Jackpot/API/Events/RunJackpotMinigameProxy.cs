// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Events.RunJackpotMinigameProxy is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Events
{
    public partial class RunJackpotMinigameProxy
    {
        public virtual global::System.Threading.Tasks.Task Execute(string arg0, string arg1, global::BRITEVEX.Jackpot.API.Parameters.RunJackpotCommandParams param) => default;
    }
}
