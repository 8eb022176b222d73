// Stand-in for the BRITEVEX.Viper.Extensions.RewardUI.Localization namespace, which 082's LanguageSelectorBuilder imports; no type of it is used there.
namespace BRITEVEX.Viper.Extensions.RewardUI.Localization
{
}
