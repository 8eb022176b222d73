// Stand-in written from the program's callers: namespace BRITEVEX.LevelPromo.Client.Api is imported (125's fake-reels config contract) but holds nothing the build reads.

namespace BRITEVEX.LevelPromo.Client.Api
{
}
