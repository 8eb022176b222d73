// The namespace BRITEVEX.WhammyMinigame.Api.Viper: 125/WhammyMinigame's configuration imports it and uses nothing of it; declared so that the using line compiles.
namespace BRITEVEX.WhammyMinigame.Api.Viper
{
}
