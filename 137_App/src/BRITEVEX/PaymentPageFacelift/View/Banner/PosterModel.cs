using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.PaymentPageFacelift.View.Banner
{
    /// <summary>
    /// A payment page banner made from an in-app message's poster: its banner and how long it stays before the next
    /// one (the message's rotation, given in seconds; 0 for the default).
    /// </summary>
    public class PosterModel
    {
        public PosterModel(PaymentLobbyBanner banner, UserMessageModel message)
        {
            Banner = banner;
            Message = message;
        }

        public PaymentLobbyBanner Banner { get; }

        public UserMessageModel Message { get; }

        /// <summary>Milliseconds.</summary>
        public int RotationTime => Message.Rotation * 1000;
    }
}
