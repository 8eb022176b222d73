// Stand-in for the remote resources library's bundle repository (RemoteResources.RemoteResourceBundleRepository<TKey,
// TResource>): the bundles the remote resources loader knows (it adds them as it reads the remote assets map; the
// loader is not in the build, so whoever plays its part adds them), by id.
using System.Collections.Concurrent;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace RemoteResources
{
    public class RemoteResourceBundleRepository<TKey, TResource>
    {
        private readonly ConcurrentDictionary<TKey, RemoteResourceBundle<TKey, TResource>> _bundles =
            new ConcurrentDictionary<TKey, RemoteResourceBundle<TKey, TResource>>();

        public void Add(RemoteResourceBundle<TKey, TResource> bundle)
        {
            _bundles[bundle.Id] = bundle;
        }

        /// <summary>The bundle of the id (null when there is none).</summary>
        public TBundle Get<TBundle>(TKey id) where TBundle : RemoteResourceBundle<TKey, TResource> =>
            _bundles.TryGetValue(id, out var bundle) ? bundle as TBundle : null;
    }

    public class RemoteResourcesLibraryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterGeneric(typeof(RemoteResourceBundleRepository<,>)).AsSelf().SingleInstance();
            builder.RegisterGeneric(typeof(RemoteResourceDownloader<,>)).AsSelf().SingleInstance();
            builder.RegisterGeneric(typeof(ProgressReporter<>)).AsSelf().SingleInstance();
        }
    }
}
