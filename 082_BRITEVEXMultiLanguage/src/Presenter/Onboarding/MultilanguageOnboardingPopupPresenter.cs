/*
 * Shows the onboarding popup modally and finishes on the first click. The click handler
 * unsubscribes itself, sets the MultilanguageOnboardingShown user setting to true, tracks the
 * close event and completes with Unit. A shown event is tracked just before the modal opens.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Logging;
using SF.Common.Settings;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.MultiLanguage.View.Onboarding;
using BRITEVEX.Viper;
using Monosyne;
using XLog;
using BRITEVEX.MultiLanguage.Service;
using SF.Common;

namespace BRITEVEX.MultiLanguage.Presenter.Onboarding
{
    class MultilanguageOnboardingPopupPresenter : PresenterBase<Unit>
    {
        private readonly IMultilanguageOnboardingView _view;
        private readonly IViewContext _viewContext;
        private readonly IUserSettingsProvider _userSettingsProvider;
        private readonly IMultilanguageEventStreamService _eventStreamService;

        public MultilanguageOnboardingPopupPresenter(IMultilanguageOnboardingView view,
            IObservableViewContext observableViewContext,
            IUserSettingsProvider userSettingsProvider,
            IMultilanguageEventStreamService eventStreamService)
        {
            _view = view;
            _viewContext = observableViewContext.ViewContext;
            _userSettingsProvider = userSettingsProvider;
            _eventStreamService = eventStreamService;
        }

        protected override Task OnInitialize()
        {
            // The handler is attached before the view is shown, so the first click reaches
            // OnViewClicked.
            _view.Clicked += OnViewClicked;

            _eventStreamService.TrackMultilanguageOnboardingShown();
            _viewContext.ShowModal(_view, DisposeToken);
            return TaskUtils.CompletedTask;
        }

        private void OnViewClicked()
        {
            // Detaching first keeps a second click from saving and completing again.
            _view.Clicked -= OnViewClicked;
            // The setting is stored before Complete, so it is saved before the parent flow moves
            // on.
            SaveOnboardingAppearance();
            ClosePopup();
        }

        private void ClosePopup()
        {
            _eventStreamService.TrackMultilanguageOnboardingClosed();
            Complete(Unit.Nothing);
        }

        private void SaveOnboardingAppearance()
        {
            // The boolean user setting is written through its property's Value.
            _userSettingsProvider.GetProperty<bool>("MultilanguageOnboardingShown").Value = true;
        }

        protected override void OnDispose()
        {
            // Removing a handler that the click already removed has no effect, so this is fine on
            // either path.
            _view.Clicked -= OnViewClicked;
        }
    }
}
