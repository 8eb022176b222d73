/*
 * Registers the rewards feature's types with an Autofac container builder in two steps.
 * RegisterViews adds the three reward view types as externally owned, so the container does not
 * dispose them. ConfigureBuilder maps the layout component, the interactor, the command and the
 * presenter, plus a factory that supplies the view.
 */
using Autofac;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Command;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Component;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.Presenter;
using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ElevatorMiniGame.Game.Rewards
{
    public class ElevatorRewardsConfiguration
    {
        public static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<ElevatorBigRewardItem>()
                .ExternallyOwned();
            builder.RegisterType<ElevatorSmallRewardItem>()
                .ExternallyOwned();
            builder.RegisterType<ElevatorRewardHolder>()
                .ExternallyOwned();
        }

        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ElevatorRewardsLayoutComponent>().As<IElevatorRewardsLayoutComponent>();

            // Each resolution of IElevatorRewardsLayoutView goes through CreateView for an
            // ElevatorRewardHolder, not through plain construction.
            builder.Register(c => c.CreateView<ElevatorRewardHolder>())
                .As<IElevatorRewardsLayoutView>();
            builder.RegisterType<ElevatorLayoutRewardsInteractor>()
                   .As<IElevatorLayoutRewardsInteractor>();
            // Registered only as its concrete type, so callers resolve it by class, as the
            // shows-over presenter does with AddChild.
            builder.RegisterType<ElevatorLayoutRewardsComponentPresenter>();

            builder.RegisterType<ElevatorGetRewardsCommand>().As<IElevatorGetRewardsCommand>();
        }
    }
}
