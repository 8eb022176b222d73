// The BRITEVEX.Auctions.Exceptions namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.Auctions.Exceptions
{
}
