/*
 * Build first registers the game and the settings provider as externally owned, so disposing the
 * container leaves them alone. It registers one event bus instance behind the service, publisher,
 * subscriber and self types, plus the command factory and proxy types. It then registers the
 * modules in three passes, builds the container, and binds every command binder before returning
 * it. The order of the passes decides which registration of a service is resolved.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ModulesRegistrator;
using BRITEVEX.Shared;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using XLog;

namespace BRITEVEX.Arena.Bootstrap
{
    /// <summary>
    /// Builds the program's container: the program's single event bus and its command layer, then the parts'
    /// modules that the scan found, the feature modules in ModulesRegistratorCommand's order (a later registration
    /// wins; the offline flag reaches DynamicAssetsModule), the platform's modules and the configuration's additional modules, each logged by
    /// name; once built, every command binder is bound to the bus.
    /// </summary>
    public abstract class BootstrapperBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BootstrapperBase));

        private readonly IEnumerable<IModuleBootstrapper> _additionalModules;

        protected BootstrapperBase(IEnumerable<IModuleBootstrapper> additionalModules)
        {
            // A null list becomes an empty array, so the Concat in Build needs no check.
            _additionalModules = additionalModules ?? new IModuleBootstrapper[0];
        }

        /// <summary>
        /// Null until Build runs; each Build call replaces it.
        /// </summary>
        public IContainer Container { get; private set; }

        /// <summary>
        /// Called once per Build; the configuration's additional modules are appended after its
        /// result.
        /// </summary>
        protected abstract IEnumerable<IModuleBootstrapper> CreatePlatformModules(Game game);

        public IContainer Build(Game game, ModulesBootstrapper modulesBootstrapper, EarlyBootstrapper earlyBootstrapper)
        {
            var builder = new ContainerBuilder();
            builder.RegisterInstance(game).As<Game>().ExternallyOwned();
            builder.RegisterInstance(earlyBootstrapper.GetSettingsProvider()).ExternallyOwned();
            builder.RegisterType<EventBusConfiguration>().As<IEventBusConfiguration>().SingleInstance();
            // One instance serves all four service types, so a publisher and a subscriber resolved
            // separately share the same bus.
            builder.RegisterType<EventBusService>().As<IEventBusService>().As<IEventBusPublisher>().As<IEventBusSubscriber>().AsSelf().SingleInstance();
            builder.RegisterType<EventBusProxyStorage>().SingleInstance();
            builder.RegisterType<EventBusCommandsFactory>().As<IEventBusCommandsFactory>();
            // Open generic: each closed IEventBusProxy<,> resolves to the proxy with the same type
            // arguments.
            builder.RegisterGeneric(typeof(EventBusCommandsProxy<,>)).AsSelf().As(typeof(IEventBusProxy<,>));

            var platformModules = CreatePlatformModules(game).Concat(_additionalModules).ToList();
            Register(builder, modulesBootstrapper.Modules);
            // Sits between the scanned modules and the platform modules, so platform registrations
            // come after the feature modules' registrations.
            new ModulesRegistratorCommand().RegisterModules(builder, StandMode.FullOffline);
            Register(builder, platformModules);
            // Used only for the log line; the modules ModulesRegistratorCommand registers are not
            // in this list or its count.
            var modules = modulesBootstrapper.Modules.Concat(platformModules).ToList();
            Container = builder.Build();
            // Binding needs the finished container, so it runs after Build and before the
            // container is returned.
            foreach (var binder in Container.Resolve<IEnumerable<IEventBusCommandsBinder>>())
                binder.BindAll();
            Log.Info($"Container built with {modules.Count} modules: {string.Join(", ", modules.Select(m => m.GetType().FullName))}");
            return Container;
        }

        private static void Register(ContainerBuilder builder, IEnumerable<object> modules)
        {
            foreach (var module in modules)
            {
                // Anything that is not an IModuleBootstrapper is cast to an Autofac module, and
                // any other object throws InvalidCastException.
                if (module is IModuleBootstrapper bootstrapper)
                    bootstrapper.Register(builder);
                else
                    builder.RegisterModule((Autofac.Core.IModule)module);
            }
        }
    }
}
