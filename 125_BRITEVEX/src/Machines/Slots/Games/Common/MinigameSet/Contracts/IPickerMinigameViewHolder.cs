/*
 * Keeps a resource path, a settable root container node and its buttons, and sets up view items on
 * request.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameViewHolder
    {
        string ResourcePath { get; }
        ContainerNode Resource { get; set; }
        ButtonNode[] Buttons { get; }
        void InitializeViewItems();
    }
}
