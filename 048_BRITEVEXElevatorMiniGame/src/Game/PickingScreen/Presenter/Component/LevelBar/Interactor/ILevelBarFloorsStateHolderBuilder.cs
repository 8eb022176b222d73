/*
 * Builds the level bar floors state holder from the bonus game levels info.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor
{
    internal interface ILevelBarFloorsStateHolderBuilder
    {
        ILevelBarStateFloorsHolder Build(BonusGameLevelsInfo levelsInfo);
    }
}
