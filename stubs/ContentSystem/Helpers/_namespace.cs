// Stand-in for the namespace ContentSystem.Helpers, which 125/Auctions imports; no type of it is used there.
namespace ContentSystem.Helpers
{
}
