/*
 * Level bar floor kinds: regular, gold and shiny.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.LevelBar.Interactor
{
    public enum LevelBarFloorType
    {
        Regular,
        Gold,
        Shiny
    }
}
