// 125/WhoWantsToBeAMillionaire's module imports BRITEVEX.MinigameCore.Implementation.BonusGame and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace BRITEVEX.MinigameCore.Implementation.BonusGame
{
}
