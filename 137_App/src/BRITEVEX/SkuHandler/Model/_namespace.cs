// The BRITEVEX.SkuHandler.Model namespace, which 125/PickGame imports; no type of it is used in the build.
namespace BRITEVEX.SkuHandler.Model
{
}
