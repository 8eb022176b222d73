/*
 * Exposes a mascot item's scene node together with its name.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.ItemList.View
{
    public interface IClanMascotItemView
    {
        AbstractNode GetView { get; }
        string Name { get; }
    }
}
