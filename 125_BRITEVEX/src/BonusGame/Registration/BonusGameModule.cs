/*
 * Registers the bonus game's services with Autofac. Controllers and the holder popup are
 * ExternallyOwned, so the container does not dispose them; the factory and the module starter are
 * single instances, and the background handler and sound switcher live per lifetime scope. Two
 * activator objects wrap delegates that, at call time, scan the container's registrations of an
 * interface, pick the first whose metadata matches the requested key and resolve it.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Backgrounds;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Contracts;
using BRITEVEX.BonusGame.Contracts;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.BonusGame.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.BonusGame.Registration
{
    public class BonusGameModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // Any request for IEventBusProxy<object, object> is answered with whatever the
            // container resolves for GenericCommandProxy.
            builder.Register(r => r.Resolve<GenericCommandProxy>()).As<IEventBusProxy<object, object>>();

            builder.RegisterType<BonusGameAnimationPlayerFactory>().As<IBonusGameAnimationPlayerFactory>().SingleInstance();
            builder.RegisterType<BonusErrorPopupProvider>();
            builder.RegisterType<BonusGameModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            builder.RegisterType<BonusGameMfeController>().ExternallyOwned();
            builder.RegisterType<BonusGameRootController>().ExternallyOwned();
            builder.RegisterType<MfeBackgroundHandler>().InstancePerLifetimeScope();
            builder.RegisterType<BonusGameHolderPopup>().ExternallyOwned();

            builder.Register(c =>
            {
                // The context passed to a registration delegate is only valid during that resolve,
                // so a resolved IComponentContext is captured for the later calls to the
                // activator.
                var context = c.Resolve<IComponentContext>();
                return new BonusGameConfigurationActivator((type, skinId) =>
                {
                    // First throws InvalidOperationException when no registration matches. Only
                    // the type string takes part in the match; the int argument is not read.
                    var factory = context.ComponentRegistry.RegistrationsFor(new Autofac.Core.TypedService(typeof(IBonusGameConfiguration)))
                        .First(r =>
                        {
                            var types = new List<string>();
                            // Example: a registration with metadata type "a" and types ["b", "c"]
                            // matches requests for "a", "b" or "c", and one with neither key never
                            // matches.
                            if (r.Target.Metadata.ContainsKey("type"))
                            {
                                types.Add((string)r.Target.Metadata["type"]);
                            }

                            if (r.Target.Metadata.ContainsKey("types"))
                            {
                                types.AddRange((string[])r.Target.Metadata["types"]);
                            }
                            return types.Any(s=>s.Equals(type));
                        });

                    return (IBonusGameConfiguration) context.ResolveComponent(factory, Enumerable.Empty<Autofac.Core.Parameter>());
                });
            });

                builder.RegisterType<BonusGamePopupController>().ExternallyOwned();

            builder.Register(c =>
            {
                var context = c.Resolve<IComponentContext>();
                return new BonusGamePopupProviderActivator((id, type) =>
                {
                    var factory = context.ComponentRegistry.RegistrationsFor(new Autofac.Core.TypedService(typeof(IBonusGamePopupProvider)))
                        .First(r =>
                        {
                            // Both "id" and "types" are read by indexer, so a provider
                            // registration lacking either key throws KeyNotFoundException during
                            // the scan; a match needs an id equal to the first argument and the
                            // type listed in types.
                            var types = (string[]) r.Target.Metadata["types"];

                            return  r.Target.Metadata["id"].Equals(id) && types.Any(s=>s.Equals(type));
                        });
                    return (IBonusGamePopupProvider) context.ResolveComponent(factory, Enumerable.Empty<Autofac.Core.Parameter>());
                });
            });
            builder.RegisterType<BonusGameSoundSwitcher>().As<IBonusGameSoundSwitcher>().InstancePerLifetimeScope();
            builder.RegisterType<BonusGameAnalyticsController>().ExternallyOwned();
        }
    }
}
