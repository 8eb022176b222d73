using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.Command;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Sharing.Registration
{
    /// <summary>
    /// The sharing feature's module, named by ModulesRegistratorCommand: its "Share" command on "BRITEVEX.Sharing" (the
    /// sharing service it shares through is the platform's, 101's SocialSharingBootstrapper).
    /// </summary>
    public class SharingModule : IModuleBootstrapper
    {
        public const string Topic = "BRITEVEX.Sharing";

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ShareCommand>().AsSelf();
            builder.RegisterType<SharingCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }

    public class SharingCommandBinder : GenericCommandBinder
    {
        public SharingCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, SharingModule.Topic)
        {
            Bind(nameof(ISharingCommand.Share)).To<ShareCommand>().Build();
        }
    }
}
