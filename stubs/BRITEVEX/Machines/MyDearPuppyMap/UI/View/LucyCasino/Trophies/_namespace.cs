// The BRITEVEX.Machines.MyDearPuppyMap.UI.View.LucyCasino.Trophies namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.Machines.MyDearPuppyMap.UI.View.LucyCasino.Trophies
{
}
