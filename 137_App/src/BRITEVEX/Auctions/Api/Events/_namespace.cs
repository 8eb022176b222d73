// The BRITEVEX.Auctions.Api.Events namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.Auctions.Api.Events
{
}
