// 125/BonusGame's BonusGameConfigurationV2Base imports BRITEVEX.AnimationBuilder.Contracts.Conditions and uses nothing
// of it; the namespace is declared so that the using line compiles.
namespace BRITEVEX.AnimationBuilder.Contracts.Conditions
{
}
