// The BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.GoalAnim namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.MyDearPuppyMap.UI.View.MyDearPuppy.GoalAnim
{
}
