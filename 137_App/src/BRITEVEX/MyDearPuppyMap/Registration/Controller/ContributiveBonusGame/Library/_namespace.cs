// The BRITEVEX.MyDearPuppyMap.Registration.Controller.ContributiveBonusGame.Library namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.MyDearPuppyMap.Registration.Controller.ContributiveBonusGame.Library
{
}
