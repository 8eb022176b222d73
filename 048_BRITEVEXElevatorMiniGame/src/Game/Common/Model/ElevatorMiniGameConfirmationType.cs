/*
 * Confirmation kinds, chosen by the level info extractor relative to special levels.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Common.Model
{
    internal enum ElevatorMiniGameConfirmationType
    {
        UntilShinyAct,
        ShinyAct,
        ShinyLastAct,
        LastActs
    }
}
