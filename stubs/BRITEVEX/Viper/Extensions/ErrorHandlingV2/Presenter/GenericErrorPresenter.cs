// Stand-in for the framework's generic error presenter (BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter.GenericErrorPresenter):
// shows the generic "something went wrong" popup on the presentation's view context and completes when the player closes it.
using System.Threading.Tasks;
using BRITEVEX.CommonViews.Popups;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter
{
    public class GenericErrorPresenter : PresenterBase
    {
        private readonly IUIFactory _uiFactory;
        private readonly IViewContext _viewContext;
        private GenericErrorPopup _popup;

        public GenericErrorPresenter(IUIFactory uiFactory, IViewContext viewContext)
        {
            _uiFactory = uiFactory;
            _viewContext = viewContext;
        }

        protected override async Task OnInitialize()
        {
            _popup = _uiFactory.CreateAndInitialize<GenericErrorPopup>().SomethingWentWrong();
            await _viewContext.ShowModal(_popup, DisposeToken);
            Complete();
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
