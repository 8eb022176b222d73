/*
 * Supplies the error popup texts for a failed single-set bonus collect.
 * SetCompletionCollectPresenter registers it in the child container through ConfigureErrorText.
 */
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Interactor
{
    public class SetCompletionCollectErrorTextsProvider : IGenericErrorTextsProvider
    {
        public SF.Common.Utils.PopupTextDescriptor GenericDescriptor =>
            new(
                BRITEVEX.TextResources.AppResources.Popups_title_OopsEMark_upper,
                BRITEVEX.TextResources.AppResources.CollectiblesSetComplete_Bonus_Collect_Error,
                BRITEVEX.TextResources.AppResources.Popups_btnName_Ok);
    }
}
