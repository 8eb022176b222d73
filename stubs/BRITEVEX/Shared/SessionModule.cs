// Stand-in for the framework's session registrations (BRITEVEX.Shared): the one SessionEventAggregator, the game
// session that logins build through GameSession.Factory, session tracking, and the external-data updater that hears
// of each login.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.Login;

namespace BRITEVEX.Shared
{
    public class SessionModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SessionEventAggregator>().AsSelf().SingleInstance();
            builder.Register<GameSession.Factory>(c =>
            {
                var games = c.ResolveOptional<BRITEVEX.Games.API.Games.IGamesProvider>()?.GamesRepository;
                return (session, loginMode) => new GameSession(session, loginMode) { Games = games };
            });
            builder.RegisterType<SessionCredentialProvider>().AsSelf().SingleInstance();
            builder.RegisterType<SessionTrackingService>().AsSelf().SingleInstance();
            builder.RegisterType<AuthenticationExternalDataUpdater>().AsSelf().SingleInstance().AutoActivate();
        }
    }
}
