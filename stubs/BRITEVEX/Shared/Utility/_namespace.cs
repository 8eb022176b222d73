// Stand-in for the BRITEVEX.Shared.Utility namespace, which 125's SkuHandler registration imports; no type of it is used there.
namespace BRITEVEX.Shared.Utility
{
}
