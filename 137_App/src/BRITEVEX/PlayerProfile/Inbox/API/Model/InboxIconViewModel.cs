namespace BRITEVEX.PlayerProfile.Inbox.API.Model
{
    /// <summary>
    /// What the lobby's Inbox icon shows ("Inbox"/"InboxIconModelUpdated"): whether the Inbox is open to the player,
    /// how many gifts wait, and whether promo codes, special gifts, cashback or a rewarded video are among them.
    /// </summary>
    public class InboxIconViewModel
    {
        public bool IsAvaliable { get; set; }
        public int GiftsCount { get; set; }
        public bool IsPromocode { get; set; }
        public bool IsSpecial { get; set; }
        public bool IsCashback { get; set; }
        public bool IsVideoAd { get; set; }
    }
}
