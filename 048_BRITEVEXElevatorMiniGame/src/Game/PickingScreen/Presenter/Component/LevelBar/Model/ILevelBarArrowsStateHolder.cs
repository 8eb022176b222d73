/*
 * Arrows state as a list of arrow item state holders.
 */
using System.Collections.Generic;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model
{
    public interface ILevelBarArrowsStateHolder
    {
        List<LevelBarArrowItemStateHolder> Items { get; }
    }
}
