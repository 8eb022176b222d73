/*
 * Registers the reward screen with Autofac. The presenter is registered as its own type, and the
 * view is built through CreateView, exposed as its interface and scoped to the presenter.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.Presenter;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.View;

namespace BRITEVEX.WhammyMinigame.Game.RewardScreen.Bootstrapper
{
    public static class WhammyMinigameRewardScreenConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameRewardScreenPresenter>();
            builder.Register(c => c.CreateView<WhammyMinigameRewardScreenView>())
                .As<IWhammyMinigameRewardScreenView>()
                .InScopeOf(typeof(WhammyMinigameRewardScreenPresenter));
        }
    }
}
