/*
 * Keeps indication items in a linear layout group ordered by ascending priority. AddItem builds a
 * wrapper through the UI factory and initializes it with the caller's node. AddItemInternal then
 * computes the insert position before registering the wrapper, so the position search never meets
 * the new element. The private list maps layout elements back to their items for that search. The
 * list stays in insertion order, while the layout group holds the display order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View
{
    public class IndicationsContainer : IIndicationsContainer
    {
        private readonly LinearLayoutGroupNode _layoutGroupNode;
        private readonly List<AlbumIndicationContainer> _items;
        private readonly IUIFactory _uiFactory;

        public IndicationsContainer(LinearLayoutGroupNode layoutGroupNode, IUIFactory uiFactory)
        {
            _layoutGroupNode = layoutGroupNode;
            _items = new List<AlbumIndicationContainer>();
            _uiFactory = uiFactory;
        }
        
        /// <summary>
        /// Enumerates in insertion order, not in layout order.
        /// </summary>
        public IEnumerable<AlbumIndicationContainer> Items => _items;

        public IIndicationItem AddItem(AbstractNode node, int priority)
        {
            var newContainer = _uiFactory.CreateAndInitialize<AlbumIndicationContainer>();
            newContainer.Initialize(node, priority);

            AddItemInternal(newContainer);
            return newContainer;
        }

        public void RemoveItem(IIndicationItem indication)
        {
            // Removes the list entry, the layout element and the scene node; all must go, since
            // FindIndication searches the list for each layout element.
            var container = indication as AlbumIndicationContainer;
            _items.Remove(container);
            if (container != null)
            {
                _layoutGroupNode.LinearLayoutGroup.RemoveElement(container.Element);
            }
            _layoutGroupNode.RemoveChild(indication.Node);
        }

        private void AddItemInternal(AlbumIndicationContainer indication)
        {
            // Computed before the new element is in the list or the layout group, so the scan
            // compares only against existing items.
            var index = GetIndex(indication);

            _items.Add(indication);
            _layoutGroupNode.AddChild(indication.Node);
            _layoutGroupNode.LinearLayoutGroup.InsertElement(index, indication.Element);
        }

        /// <summary>
        /// Returns the position of the first element whose priority is equal or higher, so a new
        /// item goes before existing items of the same priority. Example: existing priorities 1, 2,
        /// 5 and a new priority of 2 give index 1; a new priority of 6 runs past all three and
        /// gives 3, which appends.
        /// </summary>
        private int GetIndex(IIndicationItem indication)
        {
            var elements = _layoutGroupNode.LinearLayoutGroup.LayoutElements;
            var index = 0;
            foreach (var layoutElement in elements)
            {
                if (FindIndication(layoutElement).Priority >= indication.Priority)
                {
                    return index;
                }
                index++;
            }

            index = Math.Max(0, Math.Min(index, elements.Count));
            return index;
        }

        private IIndicationItem FindIndication(ILayoutElement le)
        {
            // First throws when no item owns the element, so every element in the layout group
            // must belong to an item in _items.
            return _items.First(i => i.Element == le);
        }
    }
}
