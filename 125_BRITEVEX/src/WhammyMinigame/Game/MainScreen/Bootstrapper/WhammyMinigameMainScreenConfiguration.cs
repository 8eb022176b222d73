/*
 * Wires up the main screen. Both presenters, the interactor, the item view factory and the
 * animator are created per resolve, and the rewards text provider is one shared instance. The view
 * is created through CreateView.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor;
using BRITEVEX.WhammyMinigame.Game.MainScreen.Presenter;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Bootstrapper
{
    public static class WhammyMinigameMainScreenConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<WhammyMinigameMainScreenPresenter>();
            
            builder.RegisterType<WhammyMinigameGameStarterPresenter>();
            
            builder.RegisterType<WhammyMinigameMainScreenInteractor>().As<IWhammyMinigameMainScreenInteractor>();
            builder.RegisterType<WhammyMinigameRewardsTextProvider>().As<IWhammyMinigameRewardsTextProvider>().SingleInstance();
            
            builder.RegisterType<WhammyMinigameMainScreenItemViewFactory>().As<IWhammyMinigameMainScreenItemViewFactory>();
            builder.RegisterType<WhammyMinigameAnimator>().As<IWhammyMinigameAnimator>();
            
            // The view is shared within the scope of the main screen presenter, so everything
            // resolved in that scope gets the same view object.
            builder.Register(c => c.CreateView<WhammyMinigameMainScreenView>()).As<IWhammyMinigameMainScreenView>()
                .InScopeOf<WhammyMinigameMainScreenPresenter>();
        }
    }
}
