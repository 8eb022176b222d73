/*
 * Registers the heroes mini-games feature with Autofac: a module starter exposed as
 * IFeatureModuleStartable, the root controller, the services, views and controllers for each
 * mini-game, and the model builders. Most components are ExternallyOwned, so the container does
 * not dispose them when a lifetime scope ends. Builders are InstancePerLifetimeScope, so each
 * scope shares one instance of each builder.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.HeroesMiniGames.Controller;
using BRITEVEX.HeroesMiniGames.Model.Builder;
using BRITEVEX.HeroesMiniGames.Service;
using BRITEVEX.HeroesMiniGames.UI;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.HeroesMiniGames.Registration
{
    public class HeroesMiniGamesModule : IModuleBootstrapper
    {
        #region IModuleBootstrapper implementation

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<HeroesMiniGamesModuleStarter>().As<IFeatureModuleStartable>().ExternallyOwned();
            builder.RegisterType<HeroesMiniGamesRootController>().ExternallyOwned();
            // Unlike most registrations here, this one keeps container ownership and the default
            // per-dependency lifetime, so Autofac disposes it with its scope if it is disposable.
            builder.RegisterType<HeroesMiniGameService>().As<IHeroesMiniGameService>();
            builder.RegisterType<Common.HeroesMiniGameViewResolver>().ExternallyOwned();


            builder.RegisterType<HeroMiniGameView>().ExternallyOwned();
           
            builder.RegisterType<HeroesOneOfThreeMiniGameView>().ExternallyOwned();
            builder.RegisterType<SlotoCardView>().ExternallyOwned();
            builder.RegisterType<MiniGameCardsContainer>().ExternallyOwned();
            builder.RegisterType<HeroesOneOfThreeMiniGameController>().ExternallyOwned();
            builder.RegisterType<HeroesOneOfThreeMiniGameService>().As<IHeroesOneOfThreeMiniGameService>().ExternallyOwned();
            // Every service resolved in one lifetime scope shares this builder instance; the
            // builders keep no per-call state in their fields.
            builder.RegisterType<HeroesOneOfThreeMiniGameRewardModelBuilder>().InstancePerLifetimeScope();
            builder.RegisterType<HeroesOneOfThreeMiniGameRewardsBuilder>().InstancePerLifetimeScope();

            builder.RegisterType<HeroesClickForRewardMiniGameView>().ExternallyOwned();
            builder.RegisterType<HeroesClickForRewardMiniGameController>().ExternallyOwned();
            builder.RegisterType<HeroesClickForRewardMiniGameService>().As<IHeroesClickForRewardMiniGameService>().ExternallyOwned();
            builder.RegisterType<HeroesClickForRewardMiniGamePreviewModelBuilder>().InstancePerLifetimeScope();
            builder.RegisterType<HeroesClickForRewardMiniGameRewardModelBuilder>().InstancePerLifetimeScope();

        }

        #endregion
    }
}
