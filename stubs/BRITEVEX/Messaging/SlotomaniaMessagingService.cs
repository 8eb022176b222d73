// Stand-in for the game framework's messaging service (BRITEVEX.Messaging.SlotomaniaMessagingService): hands on the
// program's messenger of server-pushed messages.
using Autofac;
using BRITEVEX.AutofacExtensions;
using Messaging;

namespace BRITEVEX.Messaging
{
    public class SlotomaniaMessagingService : ISlotomaniaMessagingService
    {
        public SlotomaniaMessagingService(IMessenger messenger)
        {
            Messenger = messenger;
        }

        public IMessenger Messenger { get; }
    }

    public class SlotomaniaMessagingModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotomaniaMessagingService>().As<ISlotomaniaMessagingService>().SingleInstance();
        }
    }
}
