/*
 * Supplies the PopupTextDescriptor for the duplicates error popup.
 */
using SF.Common.Utils;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Error
{
    internal interface ISendGiftErrorTextsProvider
    {
        PopupTextDescriptor DuplicatesDescriptor { get; }
    }
}
