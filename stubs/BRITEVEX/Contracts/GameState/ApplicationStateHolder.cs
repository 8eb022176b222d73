// Stand-in for the framework's application state holder (BRITEVEX.Contracts.GameState): keeps the state the screens set
// (the signed-in app starts in the lobby), one for the app.
using BRITEVEX.AutofacExtensions;
using Autofac;
using SF.Common.GameState;

namespace BRITEVEX.Contracts.GameState
{
    public class ApplicationStateHolder : IApplicationStateHolder
    {
        public ApplicationState ApplicationState { get; set; } = ApplicationState.Lobby;
    }

    public class ApplicationStateHolderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ApplicationStateHolder>().As<IApplicationStateHolder>().SingleInstance();
        }
    }
}
