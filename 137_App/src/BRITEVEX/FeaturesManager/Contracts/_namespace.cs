// Stand-in written from the program's callers: namespace BRITEVEX.FeaturesManager.Contracts is used here but not held by this program.

namespace BRITEVEX.FeaturesManager.Contracts
{
}
