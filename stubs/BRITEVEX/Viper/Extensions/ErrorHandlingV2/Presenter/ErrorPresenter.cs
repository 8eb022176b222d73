// Stand-in for the framework's error presenter (BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter.ErrorPresenter):
// shows the presentation's generic error popup (the texts its PopupTextDescriptor gives) on the current view context
// and completes when the player closes it.
using System;
using System.Threading.Tasks;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.View;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View.Communication;
using XLog;

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter
{
    public class ErrorPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ErrorPresenter));

        private readonly Exception _exception;
        private readonly PopupTextDescriptor _texts;
        private readonly IObservableViewContext _viewContext;
        private readonly Monosyne.Game _game;
        private ErrorPopup _popup;

        public ErrorPresenter(PopupTextDescriptor texts, IObservableViewContext viewContext, Monosyne.Game game)
            : this(null, texts, viewContext, game)
        {
        }

        public ErrorPresenter(Exception exception, PopupTextDescriptor texts, IObservableViewContext viewContext, Monosyne.Game game)
        {
            _exception = exception;
            _texts = texts;
            _viewContext = viewContext;
            _game = game;
        }

        protected override async Task OnInitialize()
        {
            if (_exception != null)
                Log.Warn("Showing the error popup for: " + _exception);
            _popup = new ErrorPopup(_game, _texts);
            await _viewContext.ViewContext.ShowModal(_popup, DisposeToken);
            Complete();
        }

        protected override void OnDispose()
        {
            _popup?.Dispose();
        }
    }
}
