/*
 * Registers the base relogin services, then replaces the session monitor controller with the
 * platform subclass and exposes the platform relogin executor only through a decorator registered
 * as IReloginExecutor.
 */
namespace BRITEVEX.Mobile.Relogin.Platforms.Bootstrap
{
    using Autofac;
    using Autofac.Core;
    using Controller;
    using BRITEVEX.Arena.Login;
    using BRITEVEX.Mobile.Relogin.Controller;
    using BRITEVEX.Relogin.API;
    using BRITEVEX.Relogin.Bootstrap;
    using BRITEVEX.Relogin.Command;

    public class PlatformsReloginBootstrapper : ReloginBootstrapper
    {
        public override void Register(ContainerBuilder builder)
        {
            // Base registrations come first so that the registrations below, made later, win when
            // the same service is resolved.
            base.Register(builder);

            builder.RegisterType<PlatformsMobileSessionMonitorController>().As<MobileSessionMonitorController>()
                .ExternallyOwned();
            builder.RegisterType<PlatformsMobileReloginExecutor>().Named<IReloginExecutor>(
                "PlatformsMobileReloginExecutor").InstancePerMatchingLifetimeScope("Authenticated");
            // The decorator receives the named platform executor as its constructor parameter, and
            // both live once per lifetime scope tagged Authenticated.
            builder.RegisterType<ReloginExecutorSynchronizationDecorator>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IReloginExecutor>(
                        "PlatformsMobileReloginExecutor")).As<IReloginExecutor>().InstancePerMatchingLifetimeScope(
                        "Authenticated");
        }
    }
}
