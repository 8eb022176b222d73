/*
 * Presents the language selector as a modal popup and finishes with the user's choice. The
 * constructor stores the languages and the trigger source. OnInitialize fills the view, subscribes
 * to its confirmation, shows it modally and logs an impression. When the view confirms, the choice
 * is logged with the same trigger source and then handed to Complete as the presenter's result.
 */
using SF.Common.UI;
using BRITEVEX.MultiLanguage.Model;
using BRITEVEX.MultiLanguage.Service;
using BRITEVEX.MultiLanguage.View;
using BRITEVEX.Viper;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Core.Utils;

namespace BRITEVEX.MultiLanguage.Presenter
{
    /// <summary>
    /// Carries the name of whatever opened the selector, so both analytics events can report it.
    /// </summary>
    public class LanguageSelectorParam
    {
        public readonly string TriggerSource;

        public LanguageSelectorParam(string triggerSource)
        {
            TriggerSource = triggerSource;
        }
    }
    
    internal class LanguageSelectorPopupPresenter : PresenterBase<UserChoice>
    {

        private readonly UserLanguages _languages;
        private readonly IMultilanguageEventStreamService _multilanguageEventStreamService;
        private readonly ILanguageSelectorView _languageSelectorView;
        private readonly IViewContext _viewContext;
        private string _triggerSourceName;

        public LanguageSelectorPopupPresenter(
            UserLanguages languages,
            LanguageSelectorParam languageSelectorParam,
            IMultilanguageEventStreamService multilanguageEventStreamService,
            ILanguageSelectorView languageSelectorView, 
            SF.Common.View.Communication.IObservableViewContext observableViewContext)
        {
            _languages = languages;
            _triggerSourceName = languageSelectorParam.TriggerSource;
            _multilanguageEventStreamService = multilanguageEventStreamService;
            _languageSelectorView = languageSelectorView;

            _viewContext = observableViewContext.ViewContext;
        }

        protected override System.Threading.Tasks.Task OnInitialize()
        {
            _languageSelectorView.Init(_languages);
            // Subscribed before the modal is shown, so any confirmation from the visible popup
            // reaches CompleteWithUserChoice.
            _languageSelectorView.ChoiceConfirmed += CompleteWithUserChoice;
            _viewContext.ShowModal(_languageSelectorView, DisposeToken);
            _multilanguageEventStreamService.TrackLanguageSelectorPopupImpressionSuccessEvent(_triggerSourceName);
            
            return TaskUtils.CompletedTask;
        }
        
        private void CompleteWithUserChoice(UserChoice userChoice)
        {
            // Tracking runs before Complete. A Closed choice carries a null language, and the
            // tracker skips logging for it.
            _multilanguageEventStreamService.TrackLanguageSelectorLanguageSelectedEvent(userChoice, _triggerSourceName);
            Complete(userChoice);
        }

        protected override void OnDispose()
        {
            // Unsubscribing keeps a late confirmation from the view from calling Complete again
            // after disposal.
            _languageSelectorView.ChoiceConfirmed -= CompleteWithUserChoice;
        }
    }
}
