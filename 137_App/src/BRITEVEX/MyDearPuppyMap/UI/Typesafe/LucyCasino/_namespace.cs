// The BRITEVEX.MyDearPuppyMap.UI.Typesafe.LucyCasino namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.MyDearPuppyMap.UI.Typesafe.LucyCasino
{
}
