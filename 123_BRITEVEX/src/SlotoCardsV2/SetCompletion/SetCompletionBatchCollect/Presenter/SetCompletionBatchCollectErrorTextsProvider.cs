/*
 * Supplies the title, message and button texts for the error popup shown when a batch collect of
 * set-completion bonuses fails.
 */
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionBatchCollect.Presenter
{
    public class SetCompletionBatchCollectErrorTextsProvider : IGenericErrorTextsProvider
    {
        /// <summary>
        /// A new descriptor is built on every read, from the same three resource strings.
        /// </summary>
        public PopupTextDescriptor GenericDescriptor => new PopupTextDescriptor(
            BRITEVEX.TextResources.AppResources.Popups_title_OopsEMark_upper,
            BRITEVEX.TextResources.AppResources.CollectiblesSetComplete_Bonus_Collect_Error,
            BRITEVEX.TextResources.AppResources.Popups_btnName_Ok);
    }
}
