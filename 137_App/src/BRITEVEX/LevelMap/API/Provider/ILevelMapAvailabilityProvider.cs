// The program's own contract: whether the level map is on for the signed-in player (held by LevelMapRepository).
namespace BRITEVEX.LevelMap.API.Provider
{
    public interface ILevelMapAvailabilityProvider
    {
        bool IsLevelMapAvailable { get; }
        bool IsLevelMapSession { get; }
    }
}
