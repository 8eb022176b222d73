// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.StickyIconsModel is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class StickyIconsModel
    {
        public StickyIconsModel() { }
        public StickyIconsModel(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx arg0) { }
        public virtual void Update(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx previousSpinResponseEx) { }
    }
}
