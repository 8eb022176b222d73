// Namespaces that 125/CasinoBonusBL's controller imports and no file of it holds (no type of them is used there).

namespace BRITEVEX.CasinoBonusBL.View.Abstract
{
}

namespace BRITEVEX.CasinoBonusBL.UI.Popups
{
}
