/*
 * Registers the profile module in an Autofac container: the profile, short-profile and character
 * builders, the event-bus commands that use them, and the views. Each command is registered both
 * under IEventBusCommand and as its own type, so it can be resolved with the whole command set or
 * directly by its class.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Profile.Bootstrap.Command;
using BRITEVEX.Profile.Character.Bootstrap;
using BRITEVEX.Profile.Character.Command;
using BRITEVEX.Profile.Common.View;
using BRITEVEX.Profile.Common.View.AvatarsGallery;
using BRITEVEX.Profile.GetUsersAvatar.Command;
using BRITEVEX.Profile.ShortProfile.Bootstrap;
using BRITEVEX.Profile.ShortProfile.Command;

namespace BRITEVEX.Profile.Bootstrap
{
    public class ProfileBootstrapper : IModuleBootstrapper
    {
        /// <summary>
        /// The commands binder is one shared instance. The commands and builders keep Autofac's
        /// default, which creates a new instance for each resolve.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            //factories
            builder.RegisterType<ProfileBuilder>().As<IProfileBuilder>();

            // commands
            builder.RegisterType<ProfileCommandsBinder>()
                .As<EventBus.Extensions.Commands.IEventBusCommandsBinder>()
                .AsSelf()
                .SingleInstance();
            builder.RegisterType<OpenProfileEditCommand>().As<EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();

            builder.RegisterType<GetShortProfileListCommand>()
                .As<EventBus.Extensions.Commands.IEventBusCommand>()
                .AsSelf();

            builder.RegisterType<ShortProfileBuilder>().As<IShortProfileBuilder>();

            builder.RegisterType<GetUsersAvatarListCommand>()
                .As<EventBus.Extensions.Commands.IEventBusCommand>()
                .AsSelf();

            builder.RegisterType<GetUserAvatarCommand>().As<EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();

            builder.RegisterType<CharacterCommand>().As<EventBus.Extensions.Commands.IEventBusCommand>().AsSelf();
            builder.RegisterType<CharacterBuilder>().As<ICharacterBuilder>();
            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            // ExternallyOwned stops Autofac from disposing these views when their lifetime scope
            // ends, so whoever creates a view must release it.
            builder.RegisterType<ProfileView>().ExternallyOwned();

            builder.RegisterType<AvatarItemView>().ExternallyOwned();
            builder.RegisterType<AvatarNodeView>().ExternallyOwned();
        }
    }
}
