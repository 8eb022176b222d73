// Stand-in for the namespace BRITEVEX.Misc.Utility (the maker's utilities):
// 125's ChoosePromoFeatureStarter imports it; no type of it is used in the build.
namespace BRITEVEX.Misc.Utility
{
}
