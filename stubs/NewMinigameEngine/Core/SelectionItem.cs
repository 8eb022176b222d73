// Stand-in for the minigame engine's selection item (NewMinigameEngine.Core.SelectionItem), written from its callers:
// one pickable button of a minigame round, its states changed and its touch disabled while a pick is played.
using Monosyne.Scene.V3.Widgets;

namespace NewMinigameEngine.Core
{
    public partial class SelectionItem
    {
        public SelectionItem(AbstractButtonNode item)
        {
            Item = item;
        }

        public AbstractButtonNode Item { get; }
    }
}
