// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.RespinModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class RespinModel
    {
        public RespinModel() { }
        public RespinModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0) { }
        public virtual void Update(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousSpinResponseEx) { }
    }
}
