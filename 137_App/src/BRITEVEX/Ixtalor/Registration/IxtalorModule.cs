using System;
using Autofac;
using BRITEVEX.Ixtalor.Api.Service;
using IXTALOR.WebSockets;
using SF.Common.Settings;

namespace BRITEVEX.Ixtalor.Registration
{
    /// <summary>
    /// The live room service connection: each IxtalorServiceFactory.Factory call makes a new IxtalorService on the
    /// game server's room service endpoint (server:base_url + "ixtalor", with the ws scheme).
    /// </summary>
    public class IxtalorModule : Module
    {
        public const string ServicePath = "ixtalor";

        protected override void Load(ContainerBuilder builder)
        {
            builder.Register(c => new IxtalorService(c.Resolve<IWebSocketConnector>(),
                    ServiceUri(c.ResolveOptional<ApplicationSettingsProvider>() ?? ApplicationSettingsProvider.FromProgramFolder())))
                .As<IIxtalorService>().InstancePerDependency();
            builder.Register<IxtalorServiceFactory.Factory>(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return () => context.Resolve<IIxtalorService>();
            });
        }

        private static Uri ServiceUri(ApplicationSettingsProvider settings)
        {
            var baseUrl = new UriBuilder(settings.GetString(BRITEVEX.Network.ServerStageData.BaseUrlKey));
            baseUrl.Scheme = baseUrl.Scheme == Uri.UriSchemeHttps ? "wss" : "ws";
            baseUrl.Path = baseUrl.Path.TrimEnd('/') + "/" + ServicePath;
            return baseUrl.Uri;
        }
    }
}
