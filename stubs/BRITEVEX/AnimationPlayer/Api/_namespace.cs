// The BRITEVEX.AnimationPlayer.Api namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.AnimationPlayer.Api
{
}
