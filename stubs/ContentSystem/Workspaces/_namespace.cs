// Stand-in for the namespace ContentSystem.Workspaces, which 125/Auctions imports; no type of it is used there.
namespace ContentSystem.Workspaces
{
}
