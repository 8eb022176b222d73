/*
 * Immutable special level holding a level number and the type string copied from its JSON entry.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameSpecialLevel
    {
        public BonusGameSpecialLevel(int level, string type)
        {
            Level = level;
            Type = type;
        }

        public int Level { get; }
        public string Type { get; }
    }
}
