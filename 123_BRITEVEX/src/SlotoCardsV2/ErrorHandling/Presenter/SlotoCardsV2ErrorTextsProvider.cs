/*
 * Supplies the generic error popup texts (title, message and button label) from text resources.
 * The property builds a new descriptor on every read.
 */
using SF.Common.Utils;
using BRITEVEX.TextResources;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;

namespace BRITEVEX.SlotoCardsV2.ErrorHandling.Presenter
{
    public class SlotoCardsV2ErrorTextsProvider : IGenericErrorTextsProvider
    {
        public PopupTextDescriptor GenericDescriptor => new PopupTextDescriptor(
            AppResources.Popups_title_OopsEMark_upper,
            AppResources.Popups_message_AnErrorOccurred,
            AppResources.Popups_btnName_Ok);
    }
}
