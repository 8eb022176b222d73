using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Profile.Bootstrap;
using BRITEVEX.Profile.Bootstrap.Command;
using BRITEVEX.Profile.Character.Bootstrap;
using BRITEVEX.Profile.Character.Command;
using BRITEVEX.Profile.Common;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Profile.Common.Storage;
using BRITEVEX.Profile.GetUsersAvatar.Command;
using BRITEVEX.Profile.Profile.Interactor;
using BRITEVEX.Profile.ShortProfile.Bootstrap;
using BRITEVEX.Profile.ShortProfile.Command;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Profile.Registration
{
    /// <summary>
    /// The profile's (127) commands and services while its ProfileBootstrapper is left out of the build (it registers the
    /// profile editor, whose views and builder are not in the tree): the commands on "BRITEVEX.Profile" with their
    /// binder and builders, as the bootstrapper registers them, and for the signed-in session the profile service, the
    /// opening decision, the assets loader and the name and avatar editing (its interactor, storage and name rules). Goes once ProfileBootstrapper is in the build.
    /// </summary>
    public class ProfileCommandsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ProfileCommandsBinder>().As<IEventBusCommandsBinder>().AsSelf().SingleInstance();
            builder.RegisterType<GetShortProfileListCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<ShortProfileBuilder>().As<IShortProfileBuilder>();
            builder.RegisterType<GetUsersAvatarListCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<GetUserAvatarCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<CharacterCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<CharacterBuilder>().As<ICharacterBuilder>();

            builder.RegisterType<ProfileService>().As<IProfileService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ProfileOpeningInteractor>().As<IProfileOpeningInteractor>();
            builder.RegisterType<ProfileAssetsLoader>().As<IProfileAssetsLoader>();
            builder.RegisterType<ProfileStorage>().As<IProfileStorage>().As<IProfileStorageMutator>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ProfileNameFilter>().As<IProfileNameFilter>();
            builder.RegisterType<ProfileInteractor>().As<IProfileInteractor>();
        }
    }
}
