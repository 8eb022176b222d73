// Stand-in for the BRITEVEX.Eligibility.API namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.Eligibility.API
{
}
