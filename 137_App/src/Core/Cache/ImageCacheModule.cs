using Autofac;
using BRITEVEX.AutofacExtensions;
using Core.Storage;

namespace Core.Cache
{
    /// <summary>
    /// The image cache: 121's CacheManager over the game's image cache folder ("ImageCacheDirectory"), where the web
    /// image loader keeps the pictures it loads, each under the hash of its URL.
    /// </summary>
    public class ImageCacheModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => new CacheManager(c.ResolveNamed<IDirectory>("ImageCacheDirectory"))).SingleInstance();
        }
    }
}
