// 125/BonusGame's BonusGameConfigurationV2Base imports BRITEVEX.MinigameCore.Common and uses nothing of it; the
// namespace is declared so that the using line compiles.
namespace BRITEVEX.MinigameCore.Common
{
}
