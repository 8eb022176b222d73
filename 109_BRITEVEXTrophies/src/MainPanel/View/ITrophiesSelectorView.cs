/*
 * Contract for the selector: its node, show and hide, and lookup of a panel view by long index.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Trophies.MainPanel.View
{
    public interface ITrophiesSelectorView
    {
        AbstractNode SelectorNode { get; }
        void ShowSelector();
        void HideSelector();
        TrophiesPanelView GetSelectedItem(long index);
    }
}
