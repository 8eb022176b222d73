/*
 * Classifies a map level as simple or milestone; Unknown is 0, so default(LevelMapLevelType) and
 * an uninitialized field read as Unknown.
 */
namespace BRITEVEX.LevelMap.Api.Model
{
    public enum LevelMapLevelType
    {
        Unknown = 0,
        Simple = 1,
        Milestone = 2,
    }
}
