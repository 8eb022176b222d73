/*
 * Binds the welcome popup view with no logic of its own; the view hands its collect button to
 * HandleCloseButton.
 */
using JetBrains.Annotations;
using BRITEVEX.Migration.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Migration.Presenter
{
    [UsedImplicitly]
    public class MigrationWelcomePopupPresenter : PresenterBase<MigrationWelcomePopup>
    {
        public MigrationWelcomePopupPresenter(PresenterParameters parameters) : base(parameters) { }
    }
}
