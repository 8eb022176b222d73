using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Messaging
{
    /// <summary>
    /// The game's messaging service over the program's messenger of server-pushed messages, as the
    /// features that subscribe through it expect.
    /// </summary>
    public class RenvatraMessagingModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RenvatraMessagingService>().As<IRenvatraMessagingService>().SingleInstance();
        }
    }
}
