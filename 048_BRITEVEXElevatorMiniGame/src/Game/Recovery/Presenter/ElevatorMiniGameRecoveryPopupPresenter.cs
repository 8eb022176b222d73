/*
 * Shows the recovery popup view as a modal inside a child view context and completes the presenter
 * once that modal ends.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.ElevatorMiniGame.Game.Recovery.View;
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.ElevatorMiniGame.Game.Recovery.Presenter
{
    internal class ElevatorMiniGameRecoveryPopupPresenter : PresenterBase
    {
        private readonly IElevatorMiniGameRecoveryPopupView _view;
        private readonly IViewContext _viewContext;

        public ElevatorMiniGameRecoveryPopupPresenter(IElevatorMiniGameRecoveryPopupView view,
            IViewContext viewContext)
        {
            _view = view;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            // Initialization returns at once; completion comes later through Then, tied to
            // DisposeToken so disposal can cut it off.
            ShowPopup().Then(Complete, DisposeToken);

            return Task.CompletedTask;
        }

        //intentionally left empty
        protected override void OnDispose()
        {
        }

        private async Task<Unit> ShowPopup()
        {
            // The using block disposes the child context as soon as the awaited modal ends,
            // whether it finishes normally or throws.
            using (var childViewContext = _viewContext.CreateChild(default))
                await childViewContext.ShowModal(_view, DisposeToken);

            return Unit.Nothing;
        }
    }
}
