// The BRITEVEX.Common.UI.UiCommon namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.Common.UI.UiCommon
{
}
