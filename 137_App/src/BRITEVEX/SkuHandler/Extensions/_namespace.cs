// The BRITEVEX.SkuHandler.Extensions namespace, which 125's SkuHandler registration imports; no type of it is used there.
namespace BRITEVEX.SkuHandler.Extensions
{
}
