// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BonusItemsInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class BonusItemsInfo
    {
        public virtual global::BRITEVEX.GameNRE.Model.Data.PrizeItem[] dimmedItems { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.Data.PrizeItem[] pickedItems { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.Data.PrizeItem[] restoringItems { get; set; }
    }
}
