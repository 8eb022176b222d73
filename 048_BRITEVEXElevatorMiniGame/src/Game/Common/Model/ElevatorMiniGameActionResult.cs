/*
 * Four possible outcomes that a mini game action can report.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Common.Model
{
    internal enum ElevatorMiniGameActionResult
    {
        Nothing,
        Exit,
        KeepPlaying,
        Success,
    }
}
