// Stand-in written from the program's callers: namespace BRITEVEX.LevelMap.API.Provider is used here but not held by this program.

namespace BRITEVEX.LevelMap.API.Provider
{
}
