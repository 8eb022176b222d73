/*
 * Fetches avatar URLs for lift user profiles by sending profile commands through a shared command
 * proxy, with one call for a single user and one batched call for many. Each profile model becomes
 * a UserAvatarGettingParam built from its user id, image index and social photo URL before the
 * command runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.SocialLift.Api.Models.Profile;

namespace BRITEVEX.SocialLift.Service
{
    public class SocialLiftAvatarService
    {
        private readonly EventBusExtensions.Commands.GenericCommandProxy _commandProxy;

        public SocialLiftAvatarService(EventBusExtensions.Commands.GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public async Task<string> GetUserAvatarUrl(SocialLiftUserProfileModel model)
        {
            var param = new UserAvatarGettingParam(model.UserId, model.ImageIdx, model.SocialPhotoUrl);
            var avatar = (UserAvatarInfo)await _commandProxy.Execute("BRITEVEX.Profile", "GetUserAvatarList", param);
            // The command result comes back untyped and is cast to UserAvatarInfo. A null result,
            // or one equal to UserAvatarInfo.Empty, yields an empty string rather than null, so
            // callers can test for string.Empty.
            if (avatar == null || avatar == UserAvatarInfo.Empty)
            {
                return string.Empty;
            }

            return avatar.AvatarUrl;
        }


        public async Task<UserAvatarInfo[]> GetUsersAvatarUrls(SocialLiftUserProfileModel[] profileModels)
        {
            var avatarParams = new List<UserAvatarGettingParam>();
            foreach (var profileModel in profileModels)
            {
                avatarParams.Add(new UserAvatarGettingParam(profileModel.UserId, profileModel.ImageIdx, profileModel.SocialPhotoUrl));
            }
            var avatars = (UserAvatarInfoList)await _commandProxy.Execute("BRITEVEX.Profile", "GetUsersAvatarList", avatarParams.ToArray());
            return avatars.UserProfiles;
        }
    }
}
