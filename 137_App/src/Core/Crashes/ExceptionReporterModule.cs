using Autofac;
using BRITEVEX.AutofacExtensions;

namespace Core.Crashes
{
    /// <summary>
    /// The one exception reporter of the game: code that swallows an exception reports it here, and the
    /// crash collection listens to it.
    /// </summary>
    public class ExceptionReporterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ExceptionReporter>().As<IExceptionReporter>().SingleInstance();
        }
    }
}
