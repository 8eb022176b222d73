// Stand-in for the namespace BRITEVEX.Coins.API, which 125/ShinyChallenge's loading presenter imports; no type of it is used there.
namespace BRITEVEX.Coins.API
{
}
