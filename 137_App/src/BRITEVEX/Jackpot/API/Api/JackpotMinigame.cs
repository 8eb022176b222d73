// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Api.JackpotMinigame is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Api
{
    public partial class JackpotMinigame
    {
        public virtual dynamic steps { get; set; }
    }
}
