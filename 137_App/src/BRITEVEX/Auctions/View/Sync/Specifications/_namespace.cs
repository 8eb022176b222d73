// The BRITEVEX.Auctions.View.Sync.Specifications namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.Auctions.View.Sync.Specifications
{
}
