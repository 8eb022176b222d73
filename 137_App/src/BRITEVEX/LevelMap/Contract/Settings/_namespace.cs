// The program's own namespace BRITEVEX.LevelMap.Contract.Settings, which 125's LevelMapSettings imports; none of its classes is used in the build.
namespace BRITEVEX.LevelMap.Contract.Settings
{
}
