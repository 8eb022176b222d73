// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.DoubleEventData is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class DoubleEventData
    {
        public DoubleEventData() { }
        public DoubleEventData(double arg0) { }
        public virtual double Value { get; set; }
    }
}
