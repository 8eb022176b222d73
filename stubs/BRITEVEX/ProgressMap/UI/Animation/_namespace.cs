// The BRITEVEX.ProgressMap.UI.Animation namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.ProgressMap.UI.Animation
{
}
