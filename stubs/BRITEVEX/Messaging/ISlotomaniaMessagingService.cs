// Stand-in for the game framework's messaging service contract (BRITEVEX.Messaging.ISlotomaniaMessagingService, the
// name some features take it by): the game's messenger of server-pushed messages.
using Messaging;

namespace BRITEVEX.Messaging
{
    public interface ISlotomaniaMessagingService
    {
        IMessenger Messenger { get; }
    }
}
