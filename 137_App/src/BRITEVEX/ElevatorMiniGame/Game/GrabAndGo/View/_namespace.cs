// 048's ElevatorMiniGameGrabAndGoRouter imports BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.View and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.ElevatorMiniGame.Game.GrabAndGo.View
{
}
