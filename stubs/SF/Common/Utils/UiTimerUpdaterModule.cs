// Stand-in for the framework's registration of the UI timer (SF.Common.Utils.UiTimerUpdater): a new timer for each
// caller, made through its factory delegate.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Utils
{
    public class UiTimerUpdaterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UiTimerUpdater>();
        }
    }
}
