// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSpinResultShareEventNames is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSpinResultShareEventNames
    {
        public static dynamic GetSharingEvent(string key) => default;
    }
}
