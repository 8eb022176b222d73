// Stand-in for the namespace Monosyne.Scene.V3.Interactions, which 125/Auctions imports; no type of it is used there.
namespace Monosyne.Scene.V3.Interactions
{
}
