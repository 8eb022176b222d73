// Stand-in for the framework's streamed sound player provider (SF.Common.Sound): a player for the sound at the URL,
// streamed when played; none for a load that is cancelled.
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Sound
{
    public class StreamSoundPlayerProvider : IStreamSoundPlayerProvider
    {
        private readonly Game _game;

        public StreamSoundPlayerProvider(Game game)
        {
            _game = game;
        }

        public Task<IStreamSoundPlayer> GetPlayer(string url, CancellationToken token)
        {
            return Task.FromResult<IStreamSoundPlayer>(token.IsCancellationRequested ? null : new StreamSoundPlayer(_game, url));
        }
    }

    public class StreamSoundPlayerProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StreamSoundPlayerProvider>().As<IStreamSoundPlayerProvider>().SingleInstance();
        }
    }
}
