/*
 * Registers the hero game module's types with an Autofac container builder, each under the
 * interface its consumers resolve. Only the command binder is a single instance; every other
 * registration uses Autofac's default of a new instance per dependency.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.PuzzleCardGame.HeroGame.Activation.Command;
using BRITEVEX.PuzzleCardGame.HeroGame.Activation.Interactor;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Command;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Configuration;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Verification;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Interactor;
using BRITEVEX.PuzzleCardGame.HeroGame.Common.Service;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap
{
    public static class HeroGameConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            // Registered as both IEventBusCommandsBinder and its own type, so either resolution
            // returns the same single binder.
            builder.RegisterType<HeroGameCommandsBinder>()
                   .As<IEventBusCommandsBinder>()
                   .AsSelf()
                   .SingleInstance();

            builder.RegisterType<HeroGameRegistrator>()
                   .As<IHeroGameRegistrator>();

            builder.RegisterType<HeroGameFeatureVerificator>()
                   .As<IHeroGameFeatureVerificator>();

            // Resolvable as IEventBusCommand and as its own type, with a new instance for each
            // resolution.
            builder.RegisterType<HeroGameRestoreEventBusCommand>()
                   .As<IEventBusCommand>()
                   .AsSelf();

            //Services
            builder.RegisterType<SF.Common.View.Overlay>()
                   .As<SF.Common.View.IOverlay>();
            builder.RegisterType<HeroGameService>()
                   .As<IHeroGameService>();

            builder.RegisterType<HeroGameMessagingService>()
                   .As<IHeroGameMessagingService>();

            //Common
            builder.RegisterType<HeroGameModelBuilder>()
                   .As<IHeroGameModelBuilder>();
            builder.RegisterType<HeroGameFeatureMap>()
                   .As<IHeroGameFeatureMap>();

            builder.RegisterType<HeroGameTypeMap>()
                   .As<IHeroGameTypeMap>();

            builder.RegisterType<HeroGameAnalytics>()
                   .As<IHeroGameAnalytics>();

            //Activation
            builder.RegisterType<HeroGameActivationCommand>()
                   .As<IHeroGameActivationCommand>();

            // Without SingleInstance each component resolving IHeroGameActivator gets its own
            // activator, so the duplicate-activation check in Activate only covers calls made
            // through the same instance.
            builder.RegisterType<HeroGameActivator>()
                   .As<IHeroGameActivator>();
        }
    }
}
