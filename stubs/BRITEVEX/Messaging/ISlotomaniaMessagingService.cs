// Stand-in for the game framework's messaging service contract (BRITEVEX.Messaging.ISlotomaniaMessagingService, the
// name some features take it by): the same service as IRenvatraMessagingService, the game's messenger of server-pushed
// messages (SlotomaniaMessagingService serves it under this name).
namespace BRITEVEX.Messaging
{
    public interface ISlotomaniaMessagingService : IRenvatraMessagingService
    {
    }
}
