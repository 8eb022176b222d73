// Stand-in for the BRITEVEX.Shared.PerksPlus namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.Shared.PerksPlus
{
}
