// Stand-in written from the program's callers: BRITEVEX.MAAS.Core.Migration.ConnectionLostErrorHandler is used here but not held by this program.

namespace BRITEVEX.MAAS.Core.Migration
{
    public partial class ConnectionLostErrorHandler
    {
        public virtual void Init(bool reconnectOnError, int maxReconnectsInRow) { }
    }
}
