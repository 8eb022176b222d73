/*
 * Shows the skin's error message in a generic modal error popup with a title and an OK button, and
 * completes the presenter once the popup closes. OnInitialize returns at once; completion arrives
 * later through the modal's continuation, and both the wait and the continuation are tied to
 * DisposeToken.
 */
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.TextResources;
using BRITEVEX.Viper;
using Monosyne;
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.Game.ErrorHandling.Presenter
{
    public class PuzzleGameErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IGenericErrorPopup _popup;
        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleGameErrorPresenter(IViewContext viewContext,
            IGenericErrorPopup popup,
            IPuzzleGameSkin gameSkin)
        {
            // A child context is created so that OnDispose disposes this child and not the context
            // that was passed in.
            _viewContext = viewContext.CreateChild();
            _popup = popup;
            _gameSkin = gameSkin;
        }

        protected override Task OnInitialize()
        {
            var text = _gameSkin.ErrorMessage;

            _popup.WithText(new PopupTextDescriptor(AppResources.Popups_title_OopsEMark, text, AppResources.Popups_btnName_Ok));
            _viewContext.ShowModal(_popup, DisposeToken)
                .Then(_ => Complete(), DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
    }
}
