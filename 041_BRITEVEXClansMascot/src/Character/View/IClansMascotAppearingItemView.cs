/*
 * Exposes an item's scene node and an awaitable animation that makes it appear.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.View
{
    public interface IClansMascotAppearingItemView
    {
        AbstractNode GetView { get; }
        Task StartAppearingAnimation();
    }
}
