/*
 * Holds the send-gift asset tag as one compile-time string constant.
 */
namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    internal static class CardsSendGiftAssetsTag
    {
        public const string SendGiftTag = "slotocardsv2_sendgift";
    }
}
