// Stand-in written from the program's callers: BRITEVEX.Machines.Networking.Model.PromotionsExtensions is used here but not held by this program.

namespace BRITEVEX.Machines.Networking.Model
{
    public partial class PromotionsExtensions
    {
        public static dynamic GetIconByName(global::BRITEVEX.GameNRE.Model.NrePayTable[] payTable, string name) => default;
    }
}
