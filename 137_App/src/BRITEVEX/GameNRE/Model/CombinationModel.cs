// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.CombinationModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class CombinationModel
    {
        public CombinationModel() { }
        public CombinationModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0) { }
    }
}
