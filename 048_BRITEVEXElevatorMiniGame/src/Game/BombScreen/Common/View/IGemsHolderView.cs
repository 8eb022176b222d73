/*
 * Shared by bomb screen views that expose a gems placeholder container.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.View
{
    public interface IGemsHolderView
    {
        ContainerNode GemsPlaceholder { get; }
    }
}
