// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.RetriggerFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class RetriggerFreeSpinPopupBuilder
    {
        public RetriggerFreeSpinPopupBuilder() { }
        public RetriggerFreeSpinPopupBuilder(string arg0) { }
    }
}
