// 125/HeroesMiniGames's files import these namespaces of the program and use no type of them; they are declared so that
// the using lines compile.
namespace BRITEVEX.HeroesMiniGames.UI.Tasks { }
namespace BRITEVEX.Calendar.API.Common { }
namespace BRITEVEX.ConvertedControllers.Settings.Model { }
namespace BRITEVEX.ValuableRewardHub.UI { }
