/*
 * Drives the profile editing screen. On initialize it wires interactor and view events, shows a
 * loading overlay and loads the profile, then shows the view modally with an avatar gallery child.
 * Edits flow from the view to the interactor, and the interactor's name, validity, change and
 * avatar-URL notifications flow back to the view. The save button is enabled only while there are
 * changes and the name is valid. The presenter completes with the gallery's result, with Saved
 * after a save or after the view closes, or with Error after a failed load.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.AvatarsGallery.Presenter;
using BRITEVEX.Profile.Common.Model;
using BRITEVEX.Profile.Common.View;
using BRITEVEX.Profile.Profile.Interactor;
using BRITEVEX.Viper;
using Core;
using XLog;

namespace BRITEVEX.Profile.Profile.Presenter
{
    public class ProfilePresenter : PresenterBase<ProfileOpeningResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ProfilePresenter));

        private readonly IViewContext _viewContext;
        private readonly IProfileView _profileView;
        private readonly IProfileInteractor _interactor;
        private readonly IOverlayFactory _overlayFactory;

        /// <summary>
        /// The loading overlay. It is disposed and cleared when loading ends either way, and again
        /// on dispose.
        /// </summary>
        private IDisposable _overlay;

        public ProfilePresenter(
            IViewContext viewContext,
            IProfileView profileView,
            IProfileInteractor interactor,
            IOverlayFactory overlayFactory)
        {
            _viewContext = viewContext;
            _profileView = profileView;
            _interactor = interactor;
            _overlayFactory = overlayFactory;
        }

        protected override Task OnInitialize()
        {
            // Subscribing before the load means the name and avatar notifications raised while the
            // profile loads already reach the view.
            Subscribe();
            _interactor.SetAvatarSize(_profileView.AvatarSize);
            // The button stays off until HasChanges and IsValidName both turn true.
            _profileView.EnableSaveButton(false);
            _overlay = _overlayFactory.Show(_viewContext.CreateChild(DisposeToken));

            // An exception in the load chain goes to OnException, which replaces the overlay with
            // the load error popup.
            Observable.FromAsync(() => _interactor.GetProfile())
                .Then(ShowProfile, DisposeToken)
                .Catch<Unit>(OnException, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            _overlay.DisposeIfNotNull();
            _overlay = null;
        }

        private void ShowProfile(ProfileInfo profile)
        {
            _overlay.DisposeIfNotNull();
            _overlay = null;

            // A null profile only removes the overlay; the view is not shown and the presenter
            // does not complete.
            if (profile == null)
            {
                return;
            }

            // The gallery child's result becomes this presenter's result.
            AddChild<AvatarsGalleryPresenter>()
                .ObserveWithResult()
                .Then(
                    (res) =>
                        {
                            Complete(res);
                        },
                    DisposeToken);

            _viewContext.ShowModal(_profileView, DisposeToken);
        }

        private void SaveProfile()
        {
            // The button is disabled while the save runs. If the save fails, OnSaveError restores
            // it from the current flags.
            _profileView.EnableSaveButton(false);

            // Any completed save result, including a null one, completes the presenter with Saved.
            Observable.FromAsync(() => _interactor.SaveProfile())
                .Then(
                    _ =>
                        {
                            Complete(ProfileOpeningResult.Saved);
                        },
                    DisposeToken)
                .Catch<Unit>(OnSaveError, Unit.Nothing, DisposeToken, Scheduler);
        }

        private void OnNameChanged(string name)
        {
            _profileView.SetName(name);

            // The remaining count is computed from the name as the interactor reports it, not from
            // the raw view input.
            int availableCharCount = _interactor.GetAvailableNameLength(name);
            _profileView.SetAvailableNameCharCount(availableCharCount.ToString());
        }

        private void OnViewNameChanged(string name)
        {
            _interactor.SetUserName(name);
        }

        private void OnException(Exception exception)
        {
            _overlay.DisposeIfNotNull();
            _overlay = null;

            AddChild<ProfileLoadErrorPresenter>()
                .Observe()
                .Then(() =>
                          {
                              Complete(ProfileOpeningResult.Error);
                          },
                      DisposeToken);
        }

        /// <summary>
        /// The save error popup is added as a child without being awaited, and the presenter stays
        /// open with the save button restored.
        /// </summary>
        private void OnSaveError(Exception exception)
        {
            bool enableSaveButton = _interactor.HasChanges.Value && _interactor.IsValidName.Value;
            _profileView.EnableSaveButton(enableSaveButton);

            AddChild<ProfileSaveErrorPresenter>();
        }

        private void OnViewSaveClicked()
        {
            SaveProfile();
        }

        private void OnSelectedAvatarUrlChanged(string url)
        {
            _profileView.SetUserImage(url);
        }

        /// <summary>
        /// This handler and the one below combine the value carried by the event with the other
        /// flag read from the interactor, so the button always reflects HasChanges and IsValidName
        /// together.
        /// </summary>
        private void OnIsValidNameChanged(bool isValid)
        {
            _profileView.SetNameState(isValid);

            bool enableSaveButton = _interactor.HasChanges.Value && isValid;
            _profileView.EnableSaveButton(enableSaveButton);
        }

        private void OnHasChangesChanged(bool hasChanges)
        {
            bool enableSaveButton = hasChanges && _interactor.IsValidName.Value;
            _profileView.EnableSaveButton(enableSaveButton);
        }

        /// <summary>
        /// Closing the view completes with Saved, whatever the view reports.
        /// </summary>
        private void OnViewProfileClosed(OperationResult<bool> obj)
        {
            Complete(ProfileOpeningResult.Saved);
        }

        private void Subscribe()
        {
            _interactor.SelectedAvatarUrl.ValueChanged += OnSelectedAvatarUrlChanged;
            _interactor.NameChanged += OnNameChanged;
            _interactor.IsValidName.ValueChanged += OnIsValidNameChanged;
            _interactor.HasChanges.ValueChanged += OnHasChangesChanged;

            _profileView.NameChanged += OnViewNameChanged;
            _profileView.SaveClicked += OnViewSaveClicked;

            _profileView.Closed += OnViewProfileClosed;
        }

        /// <summary>
        /// This has to detach exactly what Subscribe attached. It runs from OnDispose.
        /// </summary>
        private void Unsubscribe()
        {
            _interactor.SelectedAvatarUrl.ValueChanged -= OnSelectedAvatarUrlChanged;
            _interactor.NameChanged -= OnNameChanged;
            _interactor.IsValidName.ValueChanged -= OnIsValidNameChanged;
            _interactor.HasChanges.ValueChanged -= OnHasChangesChanged;

            _profileView.NameChanged -= OnViewNameChanged;
            _profileView.SaveClicked -= OnViewSaveClicked;

            _profileView.Closed -= OnViewProfileClosed;
        }
    }
}
