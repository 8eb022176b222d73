// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model.Observable is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model
{
    public partial class Observable
    {
        public static dynamic FromAsync(global::System.Action arg0) => default;
    }
}
