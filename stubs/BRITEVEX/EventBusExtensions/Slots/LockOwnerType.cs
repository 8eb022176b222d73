// Stand-in for the framework's owner of a bet lock: who asks for a panel with bet locks (sent on the bus as a byte).
namespace BRITEVEX.EventBusExtensions.Slots
{
    public enum LockOwnerType : byte
    {
        Lobby,
        Machine
    }
}
