using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using IXTALOR.Serialization;
using IXTALOR.WebSockets;
using Messaging.WebSockets;
using SF.Common.Settings;

namespace Messaging
{
    /// <summary>
    /// Server-pushed messages: one messenger for the game, over a WebSocket to the game server's messaging
    /// endpoint (server:base_url + "messaging", with the ws scheme). Its handlers run on the game thread, as the parts'
    /// handlers take them (123's chest eligibility cache checks it).
    /// </summary>
    public class MessagingModule : IModuleBootstrapper
    {
        public const string MessagingPath = "messaging";

        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => new SocketRawMessenger(c.Resolve<IWebSocketConnector>(), c.Resolve<IMessageCoder<string>>(),
                    MessagingUri(c.ResolveOptional<ApplicationSettingsProvider>() ?? ApplicationSettingsProvider.FromProgramFolder())))
                .As<IRawMessenger<SocketMessage>>().SingleInstance();
            builder.RegisterType<SocketMessageConverter>().As<IMessageConverter<SocketMessage, string>>().SingleInstance();
            builder.RegisterType<LoggingMessageLifecycleListener>().As<IMessageLifecycleListener>().SingleInstance();
            builder.Register(c => new Messenger<SocketMessage, string>(
                    c.Resolve<IRawMessenger<SocketMessage>>(),
                    message => !string.IsNullOrEmpty(message.Type),
                    c.Resolve<IMessageConverter<SocketMessage, string>>(),
                    new AmbientTaskFactory<Task<bool>>(new TaskFactory<Task<bool>>(c.Resolve<Monosyne.Threading.IThreadEnvironment>().TaskScheduler)),
                    c.Resolve<IMessageLifecycleListener>()))
                .As<IMessenger>().SingleInstance();
        }

        private static Uri MessagingUri(ApplicationSettingsProvider settings)
        {
            var baseUrl = new UriBuilder(settings.GetString(BRITEVEX.Network.ServerStageData.BaseUrlKey));
            baseUrl.Scheme = baseUrl.Scheme == Uri.UriSchemeHttps ? "wss" : "ws";
            baseUrl.Path = baseUrl.Path.TrimEnd('/') + "/" + MessagingPath;
            return baseUrl.Uri;
        }
    }
}
