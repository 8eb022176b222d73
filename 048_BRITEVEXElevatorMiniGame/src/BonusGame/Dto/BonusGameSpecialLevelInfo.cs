/*
 * JSON shape of one special-level entry, which the existing-game builder maps to
 * BonusGameSpecialLevel.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Dto
{
    public class BonusGameSpecialLevelInfo
    {
        public int level;
        public string type;
    }
}
