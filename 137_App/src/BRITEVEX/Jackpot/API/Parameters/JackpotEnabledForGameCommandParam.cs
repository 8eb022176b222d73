// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Parameters.JackpotEnabledForGameCommandParam is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Parameters
{
    public partial class JackpotEnabledForGameCommandParam
    {
        public virtual int gameId { get; set; }
        public virtual dynamic jackpotId { get; set; }
    }
}
