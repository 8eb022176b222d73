/*
 * Registers the user info feature. The level service API and the user info service get one
 * instance per "Authenticated" lifetime scope; the service is exposed as itself and as all its
 * interfaces. The model builder and the refresh command use Autofac's default lifetime.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.UserInfo.Api;
using BRITEVEX.UserInfo.Commands;
using BRITEVEX.UserInfo.Model;

namespace BRITEVEX.UserInfo.Registration
{
    public class UserInfoModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LevelServiceApi>()
                .As<ILevelServiceApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<UserInfoService>().AsSelf().AsImplementedInterfaces()
                .InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<UserInfoModelBuilder>().As<IUserInfoModelBuilder>();

            builder.RegisterType<RefreshUserLevelInfoCommand>();
        }
    }
}
