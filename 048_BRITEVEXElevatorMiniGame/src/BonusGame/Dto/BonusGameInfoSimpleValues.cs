/*
 * Shape of the simpleValues object inside bonus-game info JSON; level stays -1 when the JSON omits
 * it.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Dto
{
    public class BonusGameInfoSimpleValues
    {
        public int level = -1;
        public int maxLevelId;
        public bool lastLevelReached;
        public bool waitExtraPickAfterBomb;
    }
}
