// Stand-in for the framework's network error presenter (BRITEVEX.Viper.Extensions.ErrorHandling.NetworkErrorPresenter):
// shows the connection lost popup in a child of the view context and completes when it closes (or fails to show).
using System.Threading.Tasks;
using BRITEVEX.CommonViews.Popups;
using SF.Common.UI;

namespace BRITEVEX.Viper.Extensions.ErrorHandling
{
    public class NetworkErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IConnectionLostPopup _popup;

        public NetworkErrorPresenter(IViewContext viewContext, IConnectionLostPopup popup)
        {
            _viewContext = viewContext.CreateChild();
            _popup = popup;
        }

        protected override Task OnInitialize()
        {
            ShowPopup();
            return Task.CompletedTask;
        }

        private async void ShowPopup()
        {
            try
            {
                await _viewContext.ShowModal(_popup, DisposeToken);
            }
            catch (System.Exception)
            {
            }
            Complete();
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
    }
}
