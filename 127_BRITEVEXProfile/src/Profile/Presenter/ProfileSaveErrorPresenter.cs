/*
 * Shows the generic error popup in its profile-saving error state as a modal inside a child view
 * context, which is disposed along with the presenter. The task from OnInitialize ends when the
 * modal's task ends.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;
using SF.Popups;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper;

namespace BRITEVEX.Profile.Profile.Presenter
{
    public class ProfileSaveErrorPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IGenericErrorPopup _view;

        public ProfileSaveErrorPresenter(
            IViewContext viewContext,
            IGenericErrorPopup view)
        {
            _viewContext = viewContext.CreateChild();
            _view = view;
        }

        protected override async Task OnInitialize()
        {
            _view.SavingProfileError();
            await _viewContext.ShowModal(_view, DisposeToken);
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }
    }
}
