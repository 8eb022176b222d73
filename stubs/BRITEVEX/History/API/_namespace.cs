// Stand-in for the namespace BRITEVEX.History.API: 114's WOSSkuHandler import it and use nothing of it; declared so that the using line compiles.
namespace BRITEVEX.History.API
{
}
