// The BRITEVEX.SkuHandler.API.SkuUnitData namespace, which 125/PickGame imports; no type of it is used in the build.
namespace BRITEVEX.SkuHandler.API.SkuUnitData
{
}
