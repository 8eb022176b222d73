// Stand-in for the minigame engine's pattern selector (NewMinigameEngine.Helpers.PatternNodeSelector): the nodes of a
// scene whose ids follow a pattern ("item_{0}" gives item_0, item_1, ...), in index order.
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace NewMinigameEngine.Helpers
{
    public static class PatternNodeSelector
    {
        public static IEnumerable<T> Select<T>(this AbstractNode scene, string pattern, int count) where T : AbstractNode
        {
            for (var i = 0; i < count; i++)
                yield return scene.FindById<T>(string.Format(pattern, i));
        }
    }
}
