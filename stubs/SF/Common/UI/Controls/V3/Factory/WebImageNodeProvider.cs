// Stand-in for the framework's web image node provider (SF.Common.UI.Controls.V3.Factory): loads the picture at a URL
// into a new web image node through the image loader; a load that fails or does not come in time gives null.
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common.Network;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.UI.Controls.V3.Factory
{
    public class WebImageNodeProvider : IWebImageNodeProvider
    {
        private readonly Game _game;
        private readonly IWebImageLoader _loader;

        public WebImageNodeProvider(Game game, IWebImageLoader loader)
        {
            _game = game;
            _loader = loader;
        }

        public async Task<WebImageNode> GetNodeWithImage(string url, CancellationToken token, TimeSpan timeout)
        {
            if (string.IsNullOrEmpty(url) || token.IsCancellationRequested)
            {
                return null;
            }

            var node = new WebImageNode(_game, _loader);
            node.SetHttpTimeout(timeout);
            if (await node.LoadImageAsync(url) && !token.IsCancellationRequested)
            {
                return node;
            }

            node.Dispose();
            return null;
        }
    }

    public class WebImageNodeProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<WebImageNodeProvider>().As<IWebImageNodeProvider>().SingleInstance();
        }
    }
}
