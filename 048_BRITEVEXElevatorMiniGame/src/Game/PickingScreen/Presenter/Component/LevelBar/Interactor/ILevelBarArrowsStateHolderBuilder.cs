/*
 * Builds the arrows state holder for a level bar from a maximum index.
 */
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor
{
    internal interface ILevelBarArrowsStateHolderBuilder
    {
        ILevelBarArrowsStateHolder Build(int maxIndex);
    }
}
