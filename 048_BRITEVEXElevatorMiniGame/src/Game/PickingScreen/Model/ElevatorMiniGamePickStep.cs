/*
 * Pick phases: waiting for a pick, then picking.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Model
{
    internal enum ElevatorMiniGamePickStep
    {
        WaitForPick,
        Picking
    }
}
