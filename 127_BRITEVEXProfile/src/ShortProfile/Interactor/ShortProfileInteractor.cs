/*
 * Fetches short profiles for a list of user ids and fills in each profile's avatar URL before
 * returning the list. Asset names are looked up and absolute URLs are kept. The current user with
 * neither gets the social avatar, and every other profile gets an empty string. Pending lookups
 * use a token cancelled in Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Contracts.Session;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Social.Avatar;

namespace BRITEVEX.Profile.ShortProfile.Interactor
{
    public class ShortProfileInteractor : IShortProfileInteractor
    {
        private readonly IProfileService _service;
        private readonly IDynamicAssetsService _assetsService;
        private readonly ISocialUserAvatarProvider _userAvatarProvider;
        private readonly IGameSession _gameSession;
        private readonly CancellationTokenSource _tokenSource;
        private readonly CancellationToken _token;

        public ShortProfileInteractor(
            IProfileService service,
            IDynamicAssetsService assetsService,
            ISocialUserAvatarProvider userAvatarProvider,
            IGameSession gameSession)
        {
            _service = service;
            _assetsService = assetsService;
            _userAvatarProvider = userAvatarProvider;
            _gameSession = gameSession;

            _tokenSource = new CancellationTokenSource();
            _token = _tokenSource.Token;
        }

        public Task<ShortProfileInfoList> GetShortProfileList(string[] userIds)
        {
            return _service
                .GetShortProfileList(userIds)
                .Then(SetUserAvatarUrl, _token);
        }

        private async Task<ShortProfileInfoList> SetUserAvatarUrl(ShortProfileInfoList shortProfileInfoList)
        {
            // The Empty and WithError lists are returned untouched, so no lookups run for them.
            if (
                shortProfileInfoList == ShortProfileInfoList.Empty ||
                shortProfileInfoList == ShortProfileInfoList.WithError)
            {
                return shortProfileInfoList;
            }

            // Awaiting inside the loop resolves avatars one after another, so the list comes back
            // only when every profile has its URL. A failing lookup faults the whole result.
            foreach (ShortProfileInfo profile in shortProfileInfoList.ShortProfiles)
            {
                string avatarUrl = await GetAvatarUrl(profile);
                profile.SetAvatarUrl(avatarUrl);
            }

            return shortProfileInfoList;
        }

        private Task<string> GetAvatarUrl(ShortProfileInfo profileInfo)
        {
            // An ordinal "avatar" prefix marks an asset name: "avatar_12" goes to the cached asset
            // lookup, while an absolute web URL falls through to the next check.
            if (profileInfo.AvatarUrl != null && profileInfo.AvatarUrl.StartsWith("avatar", StringComparison.Ordinal))
            {
                return _assetsService.GetTextAssetWithCache("9", profileInfo.AvatarUrl, _token);
            }

            if (Uri.IsWellFormedUriString(profileInfo.AvatarUrl, UriKind.Absolute))
            {
                return Task.FromResult(profileInfo.AvatarUrl);
            }

            // The profile's user id is turned into a string, because it is compared with the
            // session's user id as a string.
            if (profileInfo.UserId.ToString() == _gameSession.UserId)
            {
                return Task.FromResult(_userAvatarProvider.GetSocialUserAvatar(_gameSession.UserSnId));
            }

            return Task.FromResult(string.Empty);
        }

        public void Dispose()
        {
            _tokenSource.Cancel();
            _tokenSource.Dispose();
        }
    }
}
