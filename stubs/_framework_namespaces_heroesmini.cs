// Stand-in for framework namespaces (SF.Common.View.Components, SF.Common.View.RenvatraUI, BRITEVEX.Renvatra.Views.Popups,
// Monosyne.Components.Binding) that 125/HeroesMiniGames's files import and use no type of; declared so that the using
// lines compile.
namespace SF.Common.View.Components { }
namespace SF.Common.View.RenvatraUI { }
namespace BRITEVEX.Renvatra.Views.Popups { }
namespace BRITEVEX.Renvatra.Views.Popups.Indications { }
namespace Monosyne.Components.Binding { }
