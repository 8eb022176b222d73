// The BRITEVEX.ProgressMap.Dto.UiModels namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.ProgressMap.Dto.UiModels
{
}
