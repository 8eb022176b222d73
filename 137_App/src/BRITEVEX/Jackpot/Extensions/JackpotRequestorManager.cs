// Stand-in written from the program's callers: BRITEVEX.Jackpot.Extensions.JackpotRequestorManager is used here but not held by this program.

namespace BRITEVEX.Jackpot.Extensions
{
    public partial class JackpotRequestorManager
    {
        public virtual void StartNew(float param) { }
        public virtual void Stop() { }
    }
}
