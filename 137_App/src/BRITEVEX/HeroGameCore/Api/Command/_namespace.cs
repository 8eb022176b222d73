// 125/ElevatorMiniGameAsSku's ElevatorMiniGameInboxCollectCommand imports BRITEVEX.HeroGameCore.Api.Command and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.HeroGameCore.Api.Command
{
}
