// The BRITEVEX.Shared.UiV3 namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.Shared.UiV3
{
}
