// 125/ElevatorMiniGameAsSku's ElevatorMiniGameSkuTriggerInteractor imports BRITEVEX.UserBonuses.API.Constants and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.UserBonuses.API.Constants
{
}
