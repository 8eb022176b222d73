/*
 * Drives the profile editor's avatar picker. OnInitialize subscribes to the view's selection and
 * to storage's avatar name, then loads the avatar pack without waiting and shows it on Scheduler,
 * completing with Error if the load fails. A tapped avatar is written only to storage, and
 * storage's change event then moves the view's check mark, so both paths meet in one place.
 * OnDispose removes both subscriptions.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.AvatarsGallery.Model;
using BRITEVEX.Profile.AvatarsGallery.View;
using BRITEVEX.Profile.Common.Storage;
using BRITEVEX.Profile.Common.View.AvatarsGallery;
using BRITEVEX.Viper;
using Monosyne;
using SF.Common;
using SF.Common.UI.ModelView;

namespace BRITEVEX.Profile.AvatarsGallery.Presenter
{
    /// <summary>
    /// The profile editor's avatar picker: lists the avatars of the avatar pack ("9") and, for a player signed in with a
    /// social network, the social photo; keeps the chosen one checked as the edited avatar changes, and a tapped avatar
    /// becomes the edited one. Ends with Error when the avatars cannot be had.
    /// </summary>
    public class AvatarsGalleryPresenter : PresenterBase<ProfileOpeningResult>
    {
        private const string AvatarsAssetId = "9";
        private const int AvatarsColumns = 4;

        private readonly IAvatarsGalleryView _view;
        private readonly IProfileStorageMutator _storage;
        private readonly IDynamicAssetsService _assetsService;
        private readonly ISocialNetworkProfileProvider _profileProvider;

        public AvatarsGalleryPresenter(
            IAvatarsGalleryView view,
            IProfileStorageMutator storage,
            IDynamicAssetsService assetsService,
            ISocialNetworkProfileProvider profileProvider)
        {
            _view = view;
            _storage = storage;
            _assetsService = assetsService;
            _profileProvider = profileProvider;
        }

        protected override Task OnInitialize()
        {
            _view.AvatarSelected += OnAvatarSelected;
            _storage.AvatarName.ValueChanged += OnAvatarNameChanged;

            // Continuations run on Scheduler and stop with DisposeToken; Catch maps a failure to
            // the Error result and yields Unit.Nothing.
            LoadAvatars().Then(
                avatars =>
                    {
                        ShowAvatars(avatars);
                    },
                DisposeToken, Scheduler)
                .Catch<Unit>(_ => Complete(ProfileOpeningResult.Error), Unit.Nothing, DisposeToken, Scheduler);

            // Returns at once so initialization does not wait for the asset download.
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _view.AvatarSelected -= OnAvatarSelected;
            _storage.AvatarName.ValueChanged -= OnAvatarNameChanged;
        }

        private async Task<AvatarDto[]> LoadAvatars()
        {
            // The pack is refreshed first so the names and texts read below come from an
            // up-to-date cache.
            await _assetsService.UpdateAssetsCacheIfNeeded(new[] { AvatarsAssetId });
            var names = _assetsService.GetAssetNames(new[] { AvatarsAssetId });
            var urls = await _assetsService.GetTextAssets(AvatarsAssetId, names, DisposeToken);
            // Each asset's text is its picture URL; avatars keep the order of names.
            return names.Select(name => new AvatarDto { Name = name, Url = urls[name] }).ToArray();
        }

        private void ShowAvatars(AvatarDto[] avatars)
        {
            // A social profile adds the photo and its mode; the pack avatars are set in either
            // mode.
            if (_profileProvider.NetworkProfile != null)
            {
                _view.SetMode(AvatarGalleryMode.Facebook);
                _view.SetFacebookAvatar(_profileProvider.AvatarUrl);
            }
            else
            {
                _view.SetMode(AvatarGalleryMode.Standalone);
            }

            var models = avatars.Select(avatar => new AvatarViewItemModel { Avatar = avatar });
            _view.SetStandaloneAvatars(new WrappedListModel<AvatarViewItemModel>(models, AvatarsColumns));
            // Checks the avatar already in storage as soon as the list is set.
            _view.SelectAvatar(_storage.AvatarName.Value);
        }

        private void OnAvatarSelected(AvatarDto avatar)
        {
            // The view is not touched here; OnAvatarNameChanged marks the new choice when storage
            // reports the change.
            _storage.SetAvatarName(avatar.Name);
        }

        private void OnAvatarNameChanged(string avatarName)
        {
            _view.SelectAvatar(avatarName);
        }
    }
}
