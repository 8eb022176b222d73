// Stand-in written from the program's callers: BRITEVEX.Games.API.Extensions.RestoreJackpotParams is used here but not held by this program.

namespace BRITEVEX.Games.API.Extensions
{
    public partial class RestoreJackpotParams
    {
        public virtual global::BRITEVEX.Contracts.Arena.ArenaRoom Room { get; set; }
    }
}
