/*
 * Answers an event-bus request for a user's avatar URL, which ProcessCommand chooses and stores in
 * Result as a UserAvatarInfo together with the user id.
 */
using System.Net.Http;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Linq.Extras;
using ApiCommunication.Exceptions;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;

namespace BRITEVEX.Profile.GetUsersAvatar.Command
{
    public class GetUserAvatarCommand : EventBusCommand<UserAvatarGettingParam>
    {
        private readonly IDynamicAssetsService _assetsService;

        public GetUserAvatarCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IDynamicAssetsService assetsService)
            : base(responseWithTopic, busService)
        {
            _assetsService = assetsService;
        }

        protected override async Task ProcessCommand(UserAvatarGettingParam param)
        {
            // A null request still completes, with the empty info as its result.
            if (param == null)
            {
                Result = UserAvatarInfo.Empty;
                return;
            }

            string userAvatarUrl;
            // With no icon index the social photo URL is used unchanged. Otherwise the index is
            // resolved through the cached text-asset lookup, and that lookup is awaited before
            // Result is written.
            if (param.IconIdx.IsNullOrEmpty())
            {
                userAvatarUrl = param.SocialPhotoUrl;
            }
            else
            {
                userAvatarUrl = await _assetsService.GetTextAssetWithCache("9", param.IconIdx);
            }

            Result = new UserAvatarInfo(param.UserId, userAvatarUrl);
        }
    }
}
