// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.AllWinModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class AllWinModel
    {
        public AllWinModel() { }
        public AllWinModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0) { }
    }
}
