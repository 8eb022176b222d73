// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.DoubleEventData is used here but not held by
// this program. A slot event's data holding one number (an amount won).
using BRITEVEX.SlotEventDispatcher.EventData;

namespace BRITEVEX.Machines.Networking.Model
{
    public class DoubleEventData : BaseEventData<double>
    {
        public DoubleEventData()
        {
        }

        public DoubleEventData(double value) : base(value)
        {
        }
    }
}
