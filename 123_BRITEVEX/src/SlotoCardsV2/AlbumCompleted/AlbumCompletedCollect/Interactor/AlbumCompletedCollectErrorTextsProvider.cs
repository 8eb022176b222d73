using SF.Common.Utils;
using SM.Viper.Extensions.ErrorHandlingV2.Interactor;
using SM.TextResources;

namespace BRITEVEX.SlotoCardsV2.AlbumCompleted.AlbumCompletedCollect.Interactor
{
    /// <summary>
    /// Texts for the error popup shown when the bonus claim fails.
    /// </summary>
    public class AlbumCompletedCollectErrorTextsProvider : IGenericErrorTextsProvider
    {
        public PopupTextDescriptor GenericDescriptor
            => new PopupTextDescriptor(
                AppResources.Popups_title_OopsEMark_upper,
                AppResources.CollectiblesAlbumComplete_Bonus_Collect_Error,
                AppResources.Popups_btnName_Ok);
    }
}
