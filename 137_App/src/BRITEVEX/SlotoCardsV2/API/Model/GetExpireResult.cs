// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.Model.GetExpireResult is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.Model
{
    public partial class GetExpireResult
    {
        public virtual global::System.DateTime Result { get; set; }
    }
}
