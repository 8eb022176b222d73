// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.SpinModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class SpinModel
    {
        public SpinModel() { }
        public SpinModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0) { }
        public virtual void Update(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousSpinResponseEx) { }
    }
}
