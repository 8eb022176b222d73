// Stand-in for the namespace BRITEVEX.Contracts.Sounds.Attributes: 114's WOSWinningSceenView import it and use nothing of it; declared so that the using line compiles.
namespace BRITEVEX.Contracts.Sounds.Attributes
{
}
