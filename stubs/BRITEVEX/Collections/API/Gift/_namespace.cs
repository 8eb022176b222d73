// Stand-in for the BRITEVEX.Collections.API.Gift namespace, which 125's MyDailyTreat gift collection imports; no type of it is used there.
namespace BRITEVEX.Collections.API.Gift
{
}
