// 048's ElevatorMiniGameOhNoInteractor imports BRITEVEX.ElevatorMiniGame.Common.Settings.Helpers and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.ElevatorMiniGame.Common.Settings.Helpers
{
}
