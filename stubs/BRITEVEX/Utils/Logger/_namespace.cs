// Stand-in for the BRITEVEX.Utils.Logger namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.Utils.Logger
{
}
