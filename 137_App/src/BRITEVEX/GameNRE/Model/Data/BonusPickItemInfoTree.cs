// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.Data.BonusPickItemInfoTree is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model.Data
{
    public partial class BonusPickItemInfoTree
    {
        public BonusPickItemInfoTree() { }
        public BonusPickItemInfoTree(dynamic pickedItems) { }
        public virtual void BreadthFirstSearchFromRoot(global::System.Action arg0, global::System.Action<dynamic, dynamic, dynamic, dynamic> arg1, global::System.Action<dynamic> arg2) { }
        public virtual dynamic GetAdjacentNodesForNode(global::BRITEVEX.GameNRE.Model.Data.PrizeItem selectedItem) => default;
    }
}
