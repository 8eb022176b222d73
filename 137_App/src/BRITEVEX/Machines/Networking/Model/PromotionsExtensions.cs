// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.PromotionsExtensions is used here but not held by this program.
// Finds a pay-table icon by its name (the promotion repositories key their promo icons by name); null when there is none.
using System;
using System.Linq;

namespace BRITEVEX.Machines.Networking.Model
{
    public static partial class PromotionsExtensions
    {
        public static global::BRITEVEX.GameNRE.Model.NrePayTable GetIconByName(this global::BRITEVEX.GameNRE.Model.NrePayTable[] payTable, string name) =>
            payTable?.FirstOrDefault(i => i != null && i.name != null && string.Equals(i.name, name, StringComparison.OrdinalIgnoreCase));
    }
}
