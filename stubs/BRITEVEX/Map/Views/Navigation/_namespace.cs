// The BRITEVEX.Map.Views.Navigation namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.Map.Views.Navigation
{
}
