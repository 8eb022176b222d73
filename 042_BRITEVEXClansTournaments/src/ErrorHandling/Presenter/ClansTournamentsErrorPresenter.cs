/*
 * Presenter that shows the generic error popup in the view context when it is initialized. The
 * popup is shown with the presenter's dispose token, and the presenter completes once Show
 * finishes.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ErrorHandling.Presenter
{
    public class ClansTournamentsErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IGenericErrorPopup _popup;

        public ClansTournamentsErrorPresenter(IViewContext viewContext, IGenericErrorPopup popup)
        {
            _viewContext = viewContext;
            _popup = popup;
        }

        protected override async Task OnInitialize()
        {
            await _viewContext.Show(_popup, DisposeToken);
            // Reached only when the Show task finishes without throwing, so the presenter
            // completes only after the popup's Show has ended.
            Complete();
        }

        protected override void OnDispose()
        {
        }
    }
}
