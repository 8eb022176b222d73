/*
 * Attachment kinds with explicit values 0 to 10, so reordering the members keeps their numbers.
 */
namespace Vkontakte.DTOs.Input
{
    internal enum AttachmentType
    {
        Photo = 0,
        Video = 1,
        Audio = 2,
        Document = 3,
        Page = 4,
        Note = 5,
        Poll = 6,
        Album = 7,
        Market = 8,
        MarketAlbum = 9,
        AudioPlaylist = 10
    }
}
