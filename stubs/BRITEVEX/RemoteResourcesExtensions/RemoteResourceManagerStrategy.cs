// Stand-in written from the program's callers: BRITEVEX.RemoteResourcesExtensions.RemoteResourceManagerStrategy is used here but not held by this program.

namespace BRITEVEX.RemoteResourcesExtensions
{
    public partial class RemoteResourceManagerStrategy
    {
        public virtual void CancelDownload(dynamic resourceId) { }
        public virtual global::System.Threading.Tasks.Task CleanResources(global::BRITEVEX.Games.API.Model.GameModel game) => default;
        public virtual global::System.Threading.Tasks.Task DownloadOrPrioritize(global::BRITEVEX.Games.API.Model.GameModel gameModel, bool arg1) => default;
        public virtual dynamic GetStatus(dynamic resourceId, dynamic resourceVersion) => default;
        public virtual bool IsDownloaded(int gameId) => default;
        public virtual global::System.Threading.Tasks.Task ProcessNewUnlockedBundles(dynamic lockedGameIds, dynamic etidServer) => default;
        public virtual global::System.Threading.Tasks.Task Update(dynamic resourceId, dynamic dbResourceVersion) => default;
    }
}
