// Stand-in for the BRITEVEX.UberTourney.API.Model namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.UberTourney.API.Model
{
}
