// Stand-in for the remote resources library's downloader (RemoteResources.RemoteResourceDownloader<TKey, TResource>):
// downloads each resource of a bundle from its address (GET) into the remote assets directory (the program's
// "RemoteAssetsDirectory"), under its file name.
// A bundle it does not know, or a resource whose download fails, throws.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using Core.Storage;

namespace RemoteResources
{
    public class RemoteResourceDownloader<TKey, TResource> where TResource : IRemoteResource
    {
        private readonly RemoteResourceBundleRepository<TKey, TResource> _repository;
        private readonly IDirectory _directory;

        public RemoteResourceDownloader(RemoteResourceBundleRepository<TKey, TResource> repository, IComponentContext context)
        {
            _repository = repository;
            _directory = context.ResolveNamed<IDirectory>("RemoteAssetsDirectory");
        }

        public async Task Download(TKey bundleId)
        {
            var bundle = _repository.Get<RemoteResourceBundle<TKey, TResource>>(bundleId)
                         ?? throw new InvalidOperationException($"No bundle '{bundleId}' to download");
            _directory.Create();
            using (var client = new HttpClient())
            {
                foreach (var resource in bundle.Resources)
                {
                    var bytes = await client.GetByteArrayAsync(resource.Url).ConfigureAwait(false);
                    using (var file = _directory.File(resource.FileName).Open(XFileMode.Write))
                        await file.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
                }
            }
        }
    }
}
