// Stand-in for the framework's registration of the view context (SF.Common.View.ViewContext), so that controllers
// get ViewContext.Factory from the container and make their own context on their canvas; each one made is kept by
// the view context registry (IViewContextProvider, also IViewContextRegister) under its id.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.UI.ViewContext;

namespace SF.Common.View
{
    public class ViewContextModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ViewContextProvider>().As<IViewContextProvider>().As<IViewContextRegister>().AsSelf().SingleInstance();
            builder.RegisterType<ViewContext>().AsSelf().ExternallyOwned()
                .OnActivated(e => e.Context.Resolve<ViewContextProvider>().Add(e.Instance));
        }
    }
}
