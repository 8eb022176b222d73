/*
 * Registers the Inner Circle benefits feature with Autofac. It registers the open command behind
 * its interface; the controller, provider and scroll builder; the item, separator and main views;
 * and the event-bus binder and command that let other modules open the screen by message.
 */
using Autofac;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Command;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Command.EventBusCommand;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.View;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Bootstrapper
{
    public static class PlayerProfileInnerCircleBenefitsConfigurationAssetTag
    {
        public static string AssetTag = "player_profile_inner_circle_benefits";
    }

    public static class PlayerProfileInnerCircleBenefitsConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<OpenPlayerProfileInnerCircleBenefitsCommand>()
                .As<IOpenPlayerProfileInnerCircleBenefitsCommand>();

            // ExternallyOwned tells Autofac not to dispose these instances. The code that resolves
            // them is responsible for disposing them.
            builder.RegisterType<PlayerProfileInnerCircleBenefitsController>().ExternallyOwned();
            builder.RegisterType<PlayerProfileInnerCircleBenefitsProvider>().As<IPlayerProfileInnerCircleBenefitsProvider>();
            builder.RegisterType<PlayerProfileInnerCircleBenefitsScrollBuilder>().As<IPlayerProfileInnerCircleBenefitsScrollBuilder>();

            builder.RegisterType<PlayerProfileInnerCircleBenefitsView>().ExternallyOwned();
            builder.RegisterType<PlayerProfileInnerCircleBenefitsScrollItemView>().ExternallyOwned();
            builder.RegisterType<PlayerProfileInnerCircleBenefitsScrollSeparatorView>().ExternallyOwned();

            // The binder is one shared instance, resolvable both as IEventBusCommandsBinder and as
            // its own type, so its message binding is set up only once.
            builder.RegisterType<PlayerProfileInnerCircleBenefitsCommandsBinder>().As<EventBus.Extensions.Commands.IEventBusCommandsBinder>().SingleInstance().AsSelf();
            builder.RegisterType<OpenPlayerProfileInnerCircleBenefitsEventBusCommand>().As<EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();
        }
    }
}
