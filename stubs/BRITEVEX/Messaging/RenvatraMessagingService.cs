// Stand-in for the game framework's messaging service: hands on the program's messenger.
using Messaging;

namespace BRITEVEX.Messaging
{
    public class RenvatraMessagingService : IRenvatraMessagingService
    {
        public RenvatraMessagingService(IMessenger messenger)
        {
            Messenger = messenger;
        }

        public IMessenger Messenger { get; }
    }
}
