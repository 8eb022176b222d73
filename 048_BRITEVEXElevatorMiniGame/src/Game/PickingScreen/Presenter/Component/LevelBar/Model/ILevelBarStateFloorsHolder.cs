/*
 * Floors state as a list of floor item state holders.
 */
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model
{
    public interface ILevelBarStateFloorsHolder
    {
        List<LevelBarFloorItemStateHolder> Items { get; }
    }
}
