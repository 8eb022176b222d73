// Stand-in for the player's level provider (BRITEVEX.Contracts.UserInfo.IUserInfoProvider) while 125's
// UserInfoService, which provides it, is not in the build; that one takes precedence once it is registered.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.UserInfo
{
    public class UserInfoProviderStandIn : IUserInfoProvider
    {
        /// <summary>A new player's level, as the level service holds it before its first read.</summary>
        public int UserLevel => 1;
    }

    public class UserInfoProviderStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UserInfoProviderStandIn>().As<IUserInfoProvider>().SingleInstance().PreserveExistingDefaults();
        }
    }
}
