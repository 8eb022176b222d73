// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BonusItemsInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BonusItemsInfo
    {
        public virtual dynamic dimmedItems { get; set; }
        public virtual dynamic pickedItems { get; set; }
        public virtual dynamic restoringItems { get; set; }
    }
}
