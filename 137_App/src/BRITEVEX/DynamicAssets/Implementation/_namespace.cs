// The BRITEVEX.DynamicAssets.Implementation namespace, which 125/DoorsGame's popups import; no type of it is used.
namespace BRITEVEX.DynamicAssets.Implementation
{
}
