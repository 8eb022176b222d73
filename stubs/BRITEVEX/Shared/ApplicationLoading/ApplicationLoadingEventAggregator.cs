// Stand-in for the framework's loading-progress events (BRITEVEX.Shared.ApplicationLoading.ApplicationLoadingEventAggregator):
// the login raises LoggedIn with the game session once the player is signed in.
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Contracts.Session;
using Core.Events;

namespace BRITEVEX.Shared.ApplicationLoading
{
    public class ApplicationLoadingEventAggregator
    {
        public EventSource<IGameSession> LoggedIn { get; } = new EventSource<IGameSession>();
    }

    public class ApplicationLoadingEventAggregatorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ApplicationLoadingEventAggregator>().AsSelf().SingleInstance();
        }
    }
}
