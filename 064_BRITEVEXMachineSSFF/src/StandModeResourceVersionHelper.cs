/*
 * Treats a game as using V3 resources when its package file is absent from the remote resources
 * directory. The constructor stores that directory in a static field.
 */
using Autofac;
using Core.Storage;
using BRITEVEX.Machines.Load;
using System.IO;

namespace BRITEVEX.Machine.SSFF
{
    public class StandModeResourceVersionHelper
    {
        private static IDirectory RemoteResourcesDirectory;

        public StandModeResourceVersionHelper(IDirectory remoteResourcesDirectory)
        {
            RemoteResourcesDirectory = remoteResourcesDirectory;
        }

        public static bool IsResourcesV3(ILifetimeScope scope, int gameId)
        {
            // The resolved instance is discarded; the call exists so the constructor sets the
            // static directory field used on the next line.
            scope.Resolve<StandModeResourceVersionHelper>();
            var packageFilePath = Path.Combine(RemoteResourcesDirectory.Path, GamePackageNameFormatter.GetPackageName(gameId));
            
            return !File.Exists(packageFilePath);

        }

    }
}
