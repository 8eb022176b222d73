// Stand-in for the slot's event data (BRITEVEX.SlotEventDispatcher.IEventData): what a slot event carries.
namespace BRITEVEX.SlotEventDispatcher
{
    public interface IEventData
    {
    }
}
