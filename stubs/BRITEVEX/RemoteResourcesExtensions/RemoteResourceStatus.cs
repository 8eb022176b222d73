// Stand-in for the framework's remote resource status (what RemoteResourceManagerStrategy.GetStatus answers): where a
// game's remote resources stand.
namespace BRITEVEX.RemoteResourcesExtensions
{
    public class RemoteResourceStatus
    {
        public RemoteResourceStatus(bool isDownloaded, bool hasUpdate, bool isInQueue, bool isPending)
        {
            IsDownloaded = isDownloaded;
            HasUpdate = hasUpdate;
            IsInQueue = isInQueue;
            IsPending = isPending;
        }

        public bool IsDownloaded { get; }

        public bool HasUpdate { get; }

        /// <summary>The loader (not in the build) downloads nothing itself, so no download is under way or put off.</summary>
        public bool IsDownloading => false;

        public bool IsDelayed => false;

        public bool IsInQueue { get; }

        public bool IsPending { get; }
    }
}
