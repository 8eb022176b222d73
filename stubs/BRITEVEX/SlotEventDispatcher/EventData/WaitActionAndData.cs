// Stand-in for the slot's event data that carries a wait action: the handler sets the action's Skip when it is done,
// which lets the animation that sent the event go on.
using ReelsEngine.BaseGame;

namespace BRITEVEX.SlotEventDispatcher.EventData
{
    public class WaitActionAndData : IEventData
    {
        public WaitActionAndData(object data, WaitAction waitAction)
        {
            Data = data;
            WaitAction = waitAction;
        }

        public object Data { get; }

        /// <summary>Null when the sender does not wait.</summary>
        public WaitAction WaitAction { get; }
    }
}
