// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.Data.BonusPickItemInfoTree is used here but not held by this
// program: the tree of a pick bonus's picked items (an item may open others), walked level by level from the root. A picked item
// carries no link to the items it opens (PrizeItem holds its id and wins only), so the picked items of an answer are the root's
// level and open nothing: the walk visits each of them once (with no children) and finishes that one level.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.GameNRE.Model.Data
{
    public partial class BonusPickItemInfoTree
    {
        private readonly PrizeItem[] _items;

        public BonusPickItemInfoTree()
            : this(null)
        {
        }

        public BonusPickItemInfoTree(IEnumerable<PrizeItem> pickedItems)
        {
            _items = pickedItems?.Where(item => item != null).ToArray() ?? new PrizeItem[0];
        }

        /// <summary>
        /// Each level: prepare, visit each item (its wins, the items it opens, the item, its index in the level), finish with
        /// the level's items.
        /// </summary>
        public virtual void BreadthFirstSearchFromRoot(Action prepareStep, Action<PrizeWin[], PrizeItem[], PrizeItem, int> visitStep,
            Action<PrizeItem[]> finishStep)
        {
            if (_items.Length == 0)
                return;
            prepareStep?.Invoke();
            for (var index = 0; index < _items.Length; index++)
            {
                var item = _items[index];
                visitStep?.Invoke(item.PrizeWins ?? new PrizeWin[0], GetAdjacentNodesForNode(item), item, index);
            }
            finishStep?.Invoke(_items);
        }

        /// <summary>The items the item opens (none: see above).</summary>
        public virtual PrizeItem[] GetAdjacentNodesForNode(PrizeItem selectedItem) => new PrizeItem[0];
    }
}
