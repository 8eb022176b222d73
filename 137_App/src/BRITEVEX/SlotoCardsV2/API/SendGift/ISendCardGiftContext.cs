// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.SendGift.ISendCardGiftContext is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.SendGift
{
    public partial interface ISendCardGiftContext
    {
        dynamic Controller { get; set; }
        dynamic Receivers { get; set; }
        dynamic SelectedCardInfo { get; set; }
        dynamic ViewContext { get; set; }
    }
}
