// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.ProgressiveModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class ProgressiveModel
    {
        public ProgressiveModel() { }
        public ProgressiveModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0, string arg1) { }
    }
}
