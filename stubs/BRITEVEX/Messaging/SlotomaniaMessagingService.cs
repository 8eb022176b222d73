// Stand-in for the game framework's messaging service (BRITEVEX.Messaging.SlotomaniaMessagingService): hands on the
// program's messenger of server-pushed messages (in process, so always connected).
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

        // The program's messenger is in process, joined to the server stand-in from the start: it is connected and is
        // never cut off, so neither event is raised.
        public event System.Action Connected = delegate { };

        public event System.Action<MessagingDisconnectedEventArgs> Disconnected = delegate { };

        public bool IsConnected => true;
    }

    public class SlotomaniaMessagingModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotomaniaMessagingService>().As<ISlotomaniaMessagingService>().SingleInstance();
        }
    }
}
