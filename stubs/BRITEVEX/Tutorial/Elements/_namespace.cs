// The BRITEVEX.Tutorial.Elements namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.Tutorial.Elements
{
}
