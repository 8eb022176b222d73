// Stand-in for the framework's namespace Monosyne.Scene.V3.Grids: 048's ElevatorMiniGameInventory imports Monosyne.Scene.V3.Grids and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace Monosyne.Scene.V3.Grids
{
}
