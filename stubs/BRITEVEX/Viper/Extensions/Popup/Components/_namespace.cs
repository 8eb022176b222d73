// Stand-in for the namespace BRITEVEX.Viper.Extensions.Popup.Components: 114's RecoveryPopupView import it and use nothing of it; declared so that the using line compiles.
namespace BRITEVEX.Viper.Extensions.Popup.Components
{
}
