// Stand-in for the mini-game engine's item switcher (NewMinigameEngine.Helpers.ItemSwitcher<T>): a fixed list of items
// (a mini-game's rounds) with a current position that moves forward or to an index.
using System.Collections.Generic;

namespace NewMinigameEngine.Helpers
{
    public class ItemSwitcher<T> where T : class
    {
        private readonly IReadOnlyList<T> _items;

        public ItemSwitcher(IReadOnlyList<T> items)
        {
            _items = items;
        }

        public int Count => _items.Count;

        public int CurrentIndex { get; private set; }

        public T CurrentItem => _items[CurrentIndex];

        /// <summary>The item before the current one; null at the first.</summary>
        public T PreviousItem => CurrentIndex > 0 ? _items[CurrentIndex - 1] : null;

        /// <summary>Moves to the next item; stays on the last.</summary>
        public void MoveNext()
        {
            if (CurrentIndex < _items.Count - 1)
                CurrentIndex++;
        }

        public void MoveToIndex(int index)
        {
            CurrentIndex = index;
        }
    }
}
