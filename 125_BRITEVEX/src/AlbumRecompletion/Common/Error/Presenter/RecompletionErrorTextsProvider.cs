/*
 * Supplies the recompletion error popup texts: the title, body line and button text resources
 * named below, built as a new descriptor on each read.
 */
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;
using static BRITEVEX.TextResources.AppResources;

namespace BRITEVEX.AlbumRecompletion.Common.Error.Presenter
{
    public class RecompletionErrorTextsProvider : IGenericErrorTextsProvider
    {
        public PopupTextDescriptor GenericDescriptor => new PopupTextDescriptor(
            Popups_title_OopsEMark,
            SlotoCards_ErrorConfig_Line2,
            Popups_btnName_Ok);
    }
}
