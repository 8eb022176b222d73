/*
 * Supplies the generic error popup: an oops title, a language-switching error message and an OK
 * button, built anew on every read.
 */
namespace BRITEVEX.MultiLanguage.Bootstrap.Error
{
    using SF.Common.Utils;
    using BRITEVEX.TextResources;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;

    public class MultiLanguageErrorTextsProvider : IGenericErrorTextsProvider
    {
        public PopupTextDescriptor GenericDescriptor => new PopupTextDescriptor(AppResources.Popups_title_OopsEMark, AppResources.Language_Switching_Error, AppResources.Popups_btnName_Ok);
    }
}
