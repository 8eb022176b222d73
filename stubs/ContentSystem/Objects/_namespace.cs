// Stand-in for the namespace ContentSystem.Objects, which 125/Auctions imports; no type of it is used there.
namespace ContentSystem.Objects
{
}
