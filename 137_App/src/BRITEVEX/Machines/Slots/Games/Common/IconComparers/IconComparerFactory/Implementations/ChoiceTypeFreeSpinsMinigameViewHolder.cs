// The program's own class, written from its callers: the view of the choose-your-free-spins picker, the scene at the path
// its machine names; its buttons are the scene's button nodes. The scene itself is a blank placeholder.
using System.Linq;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations
{
    public class ChoiceTypeFreeSpinsMinigameViewHolder : IPickerMinigameViewHolder
    {
        public ChoiceTypeFreeSpinsMinigameViewHolder(string resourcePath)
        {
            ResourcePath = resourcePath;
        }

        public string ResourcePath { get; }
        public ContainerNode Resource { get; set; }
        public ButtonNode[] Buttons { get; private set; }

        public void InitializeViewItems()
        {
            Buttons = Resource == null ? new ButtonNode[0] : Resource.FindByType<ButtonNode>().ToArray();
        }
    }
}
