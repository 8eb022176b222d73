// The BRITEVEX.AnimationPlayer.Api.Objects namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.AnimationPlayer.Api.Objects
{
}
