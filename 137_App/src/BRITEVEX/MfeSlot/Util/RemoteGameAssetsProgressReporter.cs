// The progress of each game's remote resources download, as the remote resources loader (not in the build) reports it,
// and the end of each game's download; one for the program.
using System.Collections.Concurrent;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.MfeSlot.Util
{
    public partial class RemoteGameAssetsProgressReporter
    {
        private readonly ConcurrentDictionary<int, float> _progress = new ConcurrentDictionary<int, float>();

        /// <summary>A game's download has ended (its game id).</summary>
        public event global::System.Action<int> Downloaded;

        /// <summary>How far the download of the resources has come, from 0 to 1; 0 before the loader reports it.</summary>
        public virtual RemoteGameAssetsProgress GetProgress(int resourceId) =>
            new RemoteGameAssetsProgress(_progress.TryGetValue(resourceId, out var value) ? value : 0f);
    }

    public class RemoteGameAssetsProgressReporterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RemoteGameAssetsProgressReporter>().AsSelf().SingleInstance();
        }
    }
}
