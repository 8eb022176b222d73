/*
 * Shows the generic error popup in its profile-editing error state as a modal and completes the
 * presenter when the modal's task finishes.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Popups;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Profile.Presenter
{
    public class ProfileLoadErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IGenericErrorPopup _view;

        public ProfileLoadErrorPresenter(
            IViewContext viewContext,
            IGenericErrorPopup view)
        {
            // The presenter creates a child context of its own and disposes it in OnDispose.
            _viewContext = viewContext.CreateChild();
            _view = view;
        }

        protected override Task OnInitialize()
        {
            _view.EditProfileError();
            // OnInitialize returns at once, and completion is signalled later through Complete
            // rather than through its returned task.
            _viewContext.ShowModal(_view, DisposeToken).Then(
                _ =>
                    {
                        Complete();
                    },
                DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
    }
}
