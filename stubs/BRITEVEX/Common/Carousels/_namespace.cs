// The BRITEVEX.Common.Carousels namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.Common.Carousels
{
}
