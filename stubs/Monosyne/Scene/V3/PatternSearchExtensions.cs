// Stand-in for the Monosyne engine's numbered children lookup from a first number: the nodes below one whose ids fit
// the pattern with "{0}" a number, from startIndex on (item_{0} from 0: item_0, item_1, ...), up to the first number
// no node has.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Scene.V3
{
    public static class PatternSearchExtensions
    {
        public static IEnumerable<T> GetAllChildByPattern<T>(this AbstractNode node, string pattern, int startIndex) where T : class
        {
            var byId = node.GetAllChildByPattern<T>(pattern)
                .Cast<AbstractNode>()
                .GroupBy(n => n.Id)
                .ToDictionary(g => g.Key, g => g.First());
            var found = new List<T>();
            for (var i = startIndex; byId.TryGetValue(string.Format(pattern, i), out var child); i++)
                found.Add((T)(object)child);
            return found;
        }
    }
}
