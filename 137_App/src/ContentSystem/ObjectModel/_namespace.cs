// 048's ElevatorMiniGameLevelBar imports ContentSystem.ObjectModel and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace ContentSystem.ObjectModel
{
}
