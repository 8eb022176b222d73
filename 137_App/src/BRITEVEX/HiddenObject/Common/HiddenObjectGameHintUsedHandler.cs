using System;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.HiddenObject.Common
{
    /// <summary>
    /// Keeps the items a hint was used on until they are found, and asks for their highlight again on each tick
    /// once a second has passed since the last one.
    /// </summary>
    public class HiddenObjectGameHintUsedHandler
    {
        private static readonly TimeSpan HighlightInterval = TimeSpan.FromSeconds(1);

        private readonly Dictionary<string, DateTime> _hintedItems = new Dictionary<string, DateTime>();

        public event Action<string> HighlightHintItem;

        /// <summary>A hint was used on the item: it is highlighted now and until it is found.</summary>
        public void Handle(string itemId, DateTime now)
        {
            _hintedItems[itemId] = now;
            HighlightHintItem?.Invoke(itemId);
        }

        public void HighlightHandleItems(DateTime now)
        {
            foreach (var itemId in _hintedItems.Keys.ToList())
            {
                if (now - _hintedItems[itemId] < HighlightInterval)
                    continue;
                _hintedItems[itemId] = now;
                HighlightHintItem?.Invoke(itemId);
            }
        }

        public void StopHandling(string itemId)
        {
            _hintedItems.Remove(itemId);
        }

        public void Reset()
        {
            _hintedItems.Clear();
        }
    }
}
