// Stand-in for the game framework's messaging service contract (BRITEVEX.Messaging.ISlotomaniaMessagingService, the
// name some features take it by): the same service as IRenvatraMessagingService, the game's messenger of server-pushed
// messages (SlotomaniaMessagingService serves it under this name).
using Messaging;

namespace BRITEVEX.Messaging
{
    public interface ISlotomaniaMessagingService : IRenvatraMessagingService
    {
        /// <summary>Raised when the messenger's connection to the server is made.</summary>
        event System.Action Connected;

        /// <summary>Raised when the messenger's connection to the server is lost.</summary>
        event System.Action<MessagingDisconnectedEventArgs> Disconnected;

        bool IsConnected { get; }
    }
}
