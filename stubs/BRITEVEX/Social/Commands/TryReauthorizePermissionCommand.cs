// Stand-in for the social framework's permission re-authorization (BRITEVEX.Social.Commands): the social network SDKs
// here keep no granted permissions that could lapse, so there is nothing to ask again.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Social.Commands
{
    public class TryReauthorizePermissionCommand : ITryReauthorizePermissionCommand
    {
        public Task Execute() => Task.CompletedTask;
    }

    public class TryReauthorizePermissionCommandModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TryReauthorizePermissionCommand>().As<ITryReauthorizePermissionCommand>();
        }
    }
}
