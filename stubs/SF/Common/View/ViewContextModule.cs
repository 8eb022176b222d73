// Stand-in for the framework's registration of the view context (SF.Common.View.ViewContext), so that controllers
// get ViewContext.Factory from the container and make their own context on their canvas.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.View
{
    public class ViewContextModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ViewContext>().AsSelf().ExternallyOwned();
        }
    }
}
