// 048's ElevatorMiniGameShowMustGoOnPresenter imports BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.Presenter and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.Presenter
{
}
