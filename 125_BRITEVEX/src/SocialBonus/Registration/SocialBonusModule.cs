/*
 * Registers the social bonus types with Autofac. The animation player factory and the module
 * starter are singletons, and the controllers and panel view are externally owned. It also
 * registers a SocialBonusGameActivator whose delegate turns a type key into an
 * ISocialBonusConfiguration. It does this by finding the registration whose "socialBonusType"
 * metadata equals the key.
 */
using System;
using System.Linq;
using Autofac;
using Autofac.Core;
using SF.Common.Controllers.Infra;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.BonusGame.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RemoteResourcesExtensions.Registration;
using BRITEVEX.SocialBonus.Common;
using BRITEVEX.SocialBonus.Controller;
using BRITEVEX.SocialBonus.Registration;
using BRITEVEX.SocialBonus.View;

namespace BRITEVEX.SocialBonus.Registration
{
    public class SocialBonusModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BonusGameAnimationPlayerFactory>().As<IBonusGameAnimationPlayerFactory>().SingleInstance();
            builder.RegisterType<SocialBonusGameModuleStarter>().As<IModuleStartable>().SingleInstance();
            // ExternallyOwned means Autofac does not dispose these instances, so their owners
            // must.
            builder.RegisterType<SocialBonusGameRootController>().ExternallyOwned();
            builder.RegisterType<FlowLifecycleController>().ExternallyOwned();
            builder.RegisterType<SocialBonusGameFlowController>().ExternallyOwned();
            builder.RegisterType<SocialBonusGamePanelController>().ExternallyOwned();
            builder.RegisterType<SocialBonusGameStateController>().ExternallyOwned();
            builder.RegisterType<SocialBonusGamePanelView>().ExternallyOwned();

            builder.Register(c =>
            {
                // The delegate needs an IComponentContext resolved from c, because it is called
                // after this registration callback has returned.
                var componentContext = c.Resolve<IComponentContext>();
                // Uses the first matching registration. LINQ First throws if no registration
                // carries the key, and the metadata indexer throws if a registration lacks the
                // "socialBonusType" entry.
                return new SocialBonusGameActivator(type =>
                    (ISocialBonusConfiguration)componentContext.ResolveComponent(componentContext
                        .ComponentRegistry
                        .RegistrationsFor(new TypedService(typeof(ISocialBonusConfiguration)))
                        .First(r => r.Target.Metadata["socialBonusType"].Equals(type)), Enumerable.Empty<Parameter>()));
            });
        }
    }
}
