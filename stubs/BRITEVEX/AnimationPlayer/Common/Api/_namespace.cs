// The BRITEVEX.AnimationPlayer.Common.Api namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.AnimationPlayer.Common.Api
{
}
