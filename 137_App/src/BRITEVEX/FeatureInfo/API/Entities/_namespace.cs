// Stand-in written from the program's callers: namespace BRITEVEX.FeatureInfo.API.Entities is used here but not held by this program.

namespace BRITEVEX.FeatureInfo.API.Entities
{
}
