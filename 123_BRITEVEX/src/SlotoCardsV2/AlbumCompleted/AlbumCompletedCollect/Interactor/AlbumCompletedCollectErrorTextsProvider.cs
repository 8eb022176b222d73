/*
 * Supplies the generic error popup for a failed album-completion bonus collect: an upper-case oops
 * title, the collect-error message and an Ok button, built anew on each read.
 */
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor
{
    public class AlbumCompletedCollectErrorTextsProvider : IGenericErrorTextsProvider
    {
        public PopupTextDescriptor GenericDescriptor
            => new PopupTextDescriptor(
                AppResources.Popups_title_OopsEMark_upper,
                AppResources.CollectiblesAlbumComplete_Bonus_Collect_Error,
                AppResources.Popups_btnName_Ok);
    }
}
