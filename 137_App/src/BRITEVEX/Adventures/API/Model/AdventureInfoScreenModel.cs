// Written from the program's callers (125/Adventures): "BRITEVEX.Adventures"/ShowAdventureInfoScreen's data, the view
// context to show the info screen in and the power-up's duration it tells.
using SF.Common.UI;

namespace BRITEVEX.Adventures.API.Model
{
    public class AdventureInfoScreenModel
    {
        public IViewContext ViewContext;
        public int PowerUpDurationSec;
    }
}
