// Stand-in for the framework's web loader (SF.Common.Network): downloads a URL over HTTP, at most a few at a time, and
// gives its content as a stream; a failed answer throws. Registered with the web image loader by WebLoaderModule.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Network
{
    public class WebLoader : IWebLoader
    {
        private static readonly HttpClient Client = new HttpClient();
        private readonly SemaphoreSlim _queue = new SemaphoreSlim(4);

        public async Task<Stream> LoadInQueue(string url, CancellationToken token)
        {
            await _queue.WaitAsync(token);
            try
            {
                return await Load(url, token);
            }
            finally
            {
                _queue.Release();
            }
        }

        public async Task<Stream> Load(string url, CancellationToken token)
        {
            using (var response = await Client.GetAsync(new Uri(url), token))
            {
                response.EnsureSuccessStatusCode();
                return new MemoryStream(await response.Content.ReadAsByteArrayAsync(token));
            }
        }
    }

    public class WebLoaderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<WebLoader>().As<IWebLoader>().SingleInstance();
            builder.RegisterType<WebImageLoader>().AsSelf().As<IWebImageLoader>().SingleInstance();
        }
    }
}
