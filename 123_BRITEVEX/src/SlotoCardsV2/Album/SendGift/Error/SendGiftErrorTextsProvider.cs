/*
 * Supplies the popup texts shown when sending duplicate cards fails: an "oops" title, the
 * duplicates error message and an OK button label.
 */
using SF.Common.Utils;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Error
{
    internal class SendGiftErrorTextsProvider : ISendGiftErrorTextsProvider
    {
        public PopupTextDescriptor DuplicatesDescriptor =>
            new PopupTextDescriptor(
                AppResources.Popups_title_OopsEMark_upper,
                AppResources.Popups_CollectiblesDuplicates_Error,
                AppResources.Popups_btnName_Ok);
    }
}
