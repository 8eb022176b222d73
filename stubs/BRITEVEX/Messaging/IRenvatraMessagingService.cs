// Stand-in for the game framework's messaging service: the game's messenger of server-pushed messages.
using Messaging;

namespace BRITEVEX.Messaging
{
    public interface IRenvatraMessagingService
    {
        IMessenger Messenger { get; }
    }
}
