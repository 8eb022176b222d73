// Stand-in for the framework's remote assets provider (BRITEVEX.RemoteResourcesExtensions.Assets.Logic.ExtendedRemoteAssetsProvider):
// the remote packages the remote resources loader knows, each for a game (it adds them as it reads the remote assets
// map; the loader is not in the build, so whoever plays its part adds them), and the address a package is downloaded
// from on the assets server (stage_data:data_path + stage_data:remote_resources_path + its file).
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.RemoteResourcesExtensions.Assets.Model;
using DynamicConfig;

namespace BRITEVEX.RemoteResourcesExtensions.Assets.Logic
{
    public class ExtendedRemoteAssetsProvider
    {
        private readonly IDynamicConfig _dynamicConfig;
        private readonly List<(int GameId, RemoteAssetsPackage Package)> _packages = new List<(int, RemoteAssetsPackage)>();

        public ExtendedRemoteAssetsProvider(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        public void Add(int gameId, RemoteAssetsPackage package)
        {
            lock (_packages)
                _packages.Add((gameId, package));
        }

        /// <summary>The game's packages.</summary>
        public IEnumerable<RemoteAssetsPackage> GetResourcePackages(int gameId)
        {
            lock (_packages)
                return _packages.Where(p => p.GameId == gameId).Select(p => p.Package).ToList();
        }

        /// <summary>Every package it knows.</summary>
        public IEnumerable<RemoteAssetsPackage> GetRemotePackages()
        {
            lock (_packages)
                return _packages.Select(p => p.Package).ToList();
        }

        /// <summary>The package of the bundle (null when there is none).</summary>
        public RemoteAssetsPackage GetPackage(string bundleId)
        {
            lock (_packages)
                return _packages.Select(p => p.Package).FirstOrDefault(p => p.BundleId == bundleId);
        }

        public string ResolveUri(RemoteAssetsPackage package) =>
            (_dynamicConfig.Get<string>("stage_data:data_path") ?? string.Empty)
            + (_dynamicConfig.Get<string>("stage_data:remote_resources_path") ?? string.Empty)
            + package.FileName;
    }

    public class ExtendedRemoteAssetsProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ExtendedRemoteAssetsProvider>().AsSelf().SingleInstance();
        }
    }
}
