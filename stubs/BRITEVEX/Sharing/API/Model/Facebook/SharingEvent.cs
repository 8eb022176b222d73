// Stand-in written from the program's callers: BRITEVEX.Sharing.API.Model.Facebook.SharingEvent is used here but not held by this program.

namespace BRITEVEX.Sharing.API.Model.Facebook
{
    public partial class SharingEvent
    {
        public virtual global::BRITEVEX.Sharing.API.Model.Facebook.SharingEvent COMPLETE_SET_WON { get; set; }
        public virtual global::BRITEVEX.Sharing.API.Model.Facebook.SharingEvent FinishAlbum { get; set; }
        public virtual global::BRITEVEX.Sharing.API.Model.Facebook.SharingEvent Receive { get; set; }
    }
}
