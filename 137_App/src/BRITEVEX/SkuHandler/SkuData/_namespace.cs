// The BRITEVEX.SkuHandler.SkuData namespace, which 125/PickGame imports; no type of it is used in the build.
namespace BRITEVEX.SkuHandler.SkuData
{
}
