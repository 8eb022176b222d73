// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model.AvatarInfoViewData is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.CRS.Model
{
    public partial class AvatarInfoViewData
    {
        public virtual string UserAvatar { get; set; }
        public virtual string UserName { get; set; }
    }
}
