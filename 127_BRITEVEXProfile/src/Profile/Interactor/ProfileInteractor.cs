/*
 * Holds the editable state of the user's own profile and coordinates the profile storage, the
 * profile service and asset lookups. GetProfile loads the profile, keeps it as the baseline and
 * writes its filtered name and avatar name into storage. Name edits and avatar-name changes then
 * recompute the validity and HasChanges flags against that baseline. SaveProfile reads the
 * baseline, so a load that returned a profile has to come first. It sends only what differs, and a
 * non-null reply becomes the new baseline.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Profile.Common.Storage;
using EventBus;
using BRITEVEX.Profile.Common.Model;

namespace BRITEVEX.Profile.Profile.Interactor
{
    public class ProfileInteractor : IProfileInteractor
    {
        private readonly IProfileStorageMutator _storage;
        private readonly IProfileService _service;
        private readonly IProfileNameFilter _profileNameFilter;
        private readonly IDynamicAssetsService _assetsService;
        private readonly ISocialNetworkProfileProvider _profileProvider;
        private readonly IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Its token is passed to every continuation and asset lookup in this class, and it is
        /// cancelled in Dispose.
        /// </summary>
        private readonly CancellationTokenSource _tokenSource;

        private readonly ReactiveProperty<string> _selectedAvatarUrl;
        private readonly ReactiveProperty<bool> _isValidName;
        private readonly ReactiveProperty<bool> _hasChanges;

        private Size _avatarSize;
        /// <summary>
        /// The baseline for change detection and for choosing what SaveProfile sends. It stays null
        /// until a load or save returns a non-null profile.
        /// </summary>
        private ProfileInfo _originalProfileInfo;

        public ProfileInteractor(
            IProfileStorageMutator storage,
            IProfileService service,
            IProfileNameFilter profileNameFilter,
            IDynamicAssetsService assetsService,
            ISocialNetworkProfileProvider profileProvider,
            IEventBusPublisher eventBusPublisher)
        {
            _storage = storage;
            _service = service;
            _profileNameFilter = profileNameFilter;
            _assetsService = assetsService;
            _profileProvider = profileProvider;
            _eventBusPublisher = eventBusPublisher;

            _selectedAvatarUrl = new ReactiveProperty<string>();
            _isValidName = new ReactiveProperty<bool>(true);
            _hasChanges = new ReactiveProperty<bool>();

            _tokenSource = new CancellationTokenSource();

            // Subscribing here means avatar-name changes in storage, including one written after a
            // load, reach OnAvatarNameChanged.
            Subscribe();
        }

        public void Dispose()
        {
            Unsubscribe();

            _tokenSource.Cancel();
            _tokenSource.Dispose();
        }

        public IReadOnlyProperty<string> SelectedAvatarUrl => _selectedAvatarUrl;
        public IReadOnlyProperty<bool> IsValidName => _isValidName;
        public IReadOnlyProperty<bool> HasChanges => _hasChanges;

        [UsedImplicitly]
        public event Action<string> NameChanged = (_) => { };

        private CancellationToken DisposeToken => _tokenSource.Token;

        public Task<ProfileInfo> GetProfile()
        {
            return _service
                .GetProfile()
                .Then(UpdateProfileInfoAfterLoad, DisposeToken);
        }

        public Task<ProfileInfo> SaveProfile()
        {
            return SaveProfileInternal()
                .Then(UpdateProfileInfoAfterSave, DisposeToken);
        }

        public void SetAvatarSize(Size avatarSize)
        {
            _avatarSize = avatarSize;
        }

        /// <summary>
        /// Input equal to the stored name is ignored. Anything else is filtered before it is
        /// stored, so the stored name can differ from the input: an 11-character entry is kept as
        /// its first 10 characters.
        /// </summary>
        public void SetUserName(string name)
        {
            if (name == _storage.Name.Value)
            {
                return;
            }

            UpdateUserName(name);
            UpdateHasChanges();
        }

        public int GetAvailableNameLength(string name)
        {
            return _profileNameFilter.CalculateAvailableNameLength(name);
        }

        /// <summary>
        /// Chooses the narrowest service call. If both name and avatar changed it calls
        /// SaveProfile, if only the name changed SaveUserName, and if only the avatar changed
        /// SaveAvatarImage. If nothing changed it returns a completed null, which
        /// UpdateProfileInfoAfterSave then ignores. A null baseline avatar name is compared as
        /// empty.
        /// </summary>
        private Task<ProfileInfo> SaveProfileInternal()
        {
            string avatarName = _storage.AvatarName.Value;
            string name = _storage.Name.Value;

            if (_originalProfileInfo.Name != name)
            {
                if ((_originalProfileInfo.AvatarName ?? string.Empty) != avatarName)
                {
                    return _service.SaveProfile(name, avatarName, string.Empty);
                }

                return _service.SaveUserName(_storage.Name.Value, string.Empty);
            }

            if ((_originalProfileInfo.AvatarName ?? string.Empty) != avatarName)
            {
                return _service.SaveAvatarImage(avatarName, string.Empty);
            }

            return Task.FromResult<ProfileInfo>(null);
        }

        private ProfileInfo UpdateProfileInfoAfterLoad(ProfileInfo info)
        {
            if (info != null)
            {
                _originalProfileInfo = info;

                // A missing avatar name is stored as empty. The comparisons against the baseline
                // coalesce null the same way, so this reports no false change.
                string avatarName = info.AvatarName ?? string.Empty;

                UpdateUserName(info.Name);
                _storage.SetAvatarName(avatarName);
            }

            return info;
        }

        /// <summary>
        /// Only a non-null reply replaces the baseline. HasChanges is then recomputed and turns
        /// false when the reply matches what storage holds.
        /// </summary>
        private ProfileInfo UpdateProfileInfoAfterSave(ProfileInfo info)
        {
            if (info != null)
            {
                _originalProfileInfo = info;
                UpdateHasChanges();
            }

            return info;
        }

        /// <summary>
        /// Validation runs on the filtered value rather than the raw input. A name with a
        /// disallowed character is stored with "?" in its place and is therefore marked invalid.
        /// </summary>
        private void UpdateUserName(string name)
        {
            string filtered = _profileNameFilter.Filter(name);
            _storage.SetName(filtered);

            NameChanged(filtered);

            bool isValidName = _profileNameFilter.Validate(filtered);
            _isValidName.Set(isValidName);
        }

        /// <summary>
        /// False while there is no baseline. Otherwise it is true when the stored name or avatar
        /// name differs from the baseline; a null baseline avatar and a stored "" count as equal.
        /// </summary>
        private void UpdateHasChanges()
        {
            bool hasChanges = _originalProfileInfo != null && (
                _originalProfileInfo.Name != _storage.Name.Value ||
                (_originalProfileInfo.AvatarName ?? string.Empty) != _storage.AvatarName.Value);

            _hasChanges.Set(hasChanges);
        }

        private Task<string> GetImageUrl()
        {
            string avatarId = _storage.AvatarName.Value;

            if (string.IsNullOrWhiteSpace(avatarId))
            {
                return Task.FromResult(_profileProvider.AvatarUrl);
            }

            return _assetsService.GetTextAsset("9", avatarId, DisposeToken);
        }

        /// <summary>
        /// The URL is set on SelectedAvatarUrl before the event is published, because the published
        /// payload is read back from that property.
        /// </summary>
        private void OnAvatarNameChanged(string avatarId)
        {
            UpdateHasChanges();

            GetImageUrl()
                .Then(_selectedAvatarUrl.Set, DisposeToken)
                .Then(
                    DispachProfileUdatedEvent,
                    DisposeToken);
        }

        private void DispachProfileUdatedEvent()
        {
            _eventBusPublisher.Publish("BRITEVEX.Profile", "ProfileSaved", _selectedAvatarUrl.Value);
        }

        private void Subscribe()
        {
            _storage.AvatarName.ValueChanged += OnAvatarNameChanged;
        }

        private void Unsubscribe()
        {
            _storage.AvatarName.ValueChanged -= OnAvatarNameChanged;
        }
    }
}
