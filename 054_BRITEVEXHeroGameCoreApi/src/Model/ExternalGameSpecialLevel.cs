/*
 * Immutable pair of a level number and a type string, as held in
 * ExternalGameClientInfo.SpecialLevels.
 */
namespace BRITEVEX.HeroGameCore.Api.Model
{
    public class ExternalGameSpecialLevel
    {
        public ExternalGameSpecialLevel(int level, string type)
        {
            Level = level;
            Type = type;
        }

        public int Level { get; }
        public string Type { get; }
    }
}
