using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Utils
{
    public static class SceneExtensions
    {
        /// <summary>
        /// Writes one value per node in order; items must be at least as long as valueItems.
        /// </summary>
        public static void SetAllItemsValue(this ContainerNode[] items, double[] valueItems)
        {
            for (var i = 0; i < valueItems.Length; i++)
            {
                items[i].ChangeText(valueItems[i]);
            }
        }

        /// <summary>
        /// Get all children with 'pattern' name and with 'indexes' suffix
        /// </summary>
        /// <param name="pattern">Pattern for children search. It must have one argument {0} for indexes. Example: NE_BG_Static_Icon_{0}</param>
        public static IDictionary<int, T> GetChildrenByPatternAndIndex<T>(this AbstractNode parentNode,
            string pattern, int[] indexes) where T : GameComponent
        {
            var result = new Dictionary<int, T>();

            for (var i = 0; i < indexes.Length; i++)
            {
                // Breadth-first search by formatted name; missing nodes are skipped, and a
                // repeated index throws on Add.
                var node = parentNode.BfSearch<T>(string.Format(pattern, indexes[i]));
                if (node != null)
                {
                    result.Add(indexes[i], node);
                }
            }

            return result;
        }
    }
}
