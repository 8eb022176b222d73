// 125/ElevatorMiniGameAsSku's ElevatorMiniGameSkuTriggerInteractor imports Messaging.Cmd and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace Messaging.Cmd
{
}
