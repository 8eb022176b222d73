// Stand-in for the framework's remote resource manager strategy (BRITEVEX.RemoteResourcesExtensions.RemoteResourceManagerStrategy):
// the state of each game's remote resources, its package (game{resourceId}.zip) in the program's remote resources
// directory: downloaded when the package is there, else waiting to be downloaded; a download or an update asked for is
// queued until the remote resources loader (not in the build) brings the package, and a cancelled one leaves the queue.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Load;
using Core.Storage;

namespace BRITEVEX.RemoteResourcesExtensions
{
    public partial class RemoteResourceManagerStrategy
    {
        private readonly IDirectory _remoteResourcesDirectory;
        private readonly HashSet<int> _queued = new HashSet<int>();

        public RemoteResourceManagerStrategy(IDirectory remoteResourcesDirectory)
        {
            _remoteResourcesDirectory = remoteResourcesDirectory;
        }

        public virtual void CancelDownload(int resourceId)
        {
            lock (_queued)
                _queued.Remove(resourceId);
        }

        /// <summary>Older versions of the game's resources are removed by the loader as it brings a package: nothing is left to clean.</summary>
        public virtual Task CleanResources(GameModel game) => Task.CompletedTask;

        public virtual Task DownloadOrPrioritize(GameModel gameModel, bool prioritize)
        {
            lock (_queued)
                _queued.Add(gameModel.ResourceId);
            return Task.CompletedTask;
        }

        /// <summary>The package's version is not kept beside it, so a downloaded package has no update.</summary>
        public virtual RemoteResourceStatus GetStatus(int resourceId, string resourceVersion)
        {
            var downloaded = IsDownloaded(resourceId);
            bool queued;
            lock (_queued)
                queued = _queued.Contains(resourceId);
            return new RemoteResourceStatus(downloaded, false, !downloaded && queued, !downloaded && !queued);
        }

        public virtual bool IsDownloaded(int gameId) =>
            File.Exists(Path.Combine(_remoteResourcesDirectory.Path, GamePackageNameFormatter.GetPackageName(gameId)));

        public virtual global::System.Threading.Tasks.Task ProcessNewUnlockedBundles(dynamic lockedGameIds, dynamic etidServer) => default;

        public virtual Task Update(int resourceId, string dbResourceVersion)
        {
            lock (_queued)
                _queued.Add(resourceId);
            return Task.CompletedTask;
        }
    }

    public class RemoteResourceManagerStrategyModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => new RemoteResourceManagerStrategy(c.ResolveNamed<IDirectory>("RemoteResourcesDirectory"))).AsSelf().SingleInstance();
        }
    }
}
