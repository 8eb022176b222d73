// Stand-in written from the program's callers: BRITEVEX.MfeSlot.Util.RemoteGameAssetsProgressReporter is used here but not held by this program.

namespace BRITEVEX.MfeSlot.Util
{
    public partial class RemoteGameAssetsProgressReporter
    {
        public event global::System.Action<int> Downloaded;
        public virtual dynamic GetProgress(dynamic resourceId) => default;
    }
}
