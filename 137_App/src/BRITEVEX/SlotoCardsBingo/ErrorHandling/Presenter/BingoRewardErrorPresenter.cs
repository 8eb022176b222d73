using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.ErrorHandling.Presenter
{
    /// <summary>
    /// The board's reward could not be loaded or collected: the card album's maintenance error, shown over the board until the player closes it.
    /// </summary>
    public class BingoRewardErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IGenericErrorPopup _popup;

        public BingoRewardErrorPresenter(IViewContext viewContext, IGenericErrorPopup popup)
        {
            _viewContext = viewContext.CreateChild();
            _popup = popup;
        }

        protected override Task OnInitialize()
        {
            _popup.SlotoCardsMaintenance();
            _viewContext.ShowModal(_popup, DisposeToken).Then(Complete, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
    }
}
