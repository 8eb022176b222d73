/*
 * Runs as an event bus command that turns a batch of user parameters into a list of avatar URLs.
 * For each entry it uses SocialPhotoUrl when IconIdx is null or empty. Otherwise it awaits a
 * cached text asset looked up by the avatar asset id and the IconIdx. Lookups run one after
 * another, and the results keep the input order, each paired with its UserId. A null or empty
 * input yields UserAvatarInfoList.Empty.
 */
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Common.Service;
using System;

namespace BRITEVEX.Profile.GetUsersAvatar.Command
{
    public class GetUsersAvatarListCommand : EventBusCommand<UserAvatarGettingParam[]>
    {
        private readonly IDynamicAssetsService _assetsService;

        public GetUsersAvatarListCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IDynamicAssetsService assetsService)
            : base(responseWithTopic, busService)
        {
            _assetsService = assetsService;
        }

        protected override async Task ProcessCommand(UserAvatarGettingParam[] param)
        {
            if (param == null)
            {
                Result = UserAvatarInfoList.Empty;
                return;
            }

            var userProfiles = new System.Collections.Generic.List<UserAvatarInfo>(param.Length);

            foreach (var profileParam in param)
            {
                // Each await finishes before the next user is looked up, so total time grows with
                // the number of entries that have an IconIdx.
                var url = profileParam.IconIdx.IsNullOrEmpty() ? profileParam.SocialPhotoUrl : await _assetsService.GetTextAssetWithCache(ProfileAssetsIds.AvatarAssetId, profileParam.IconIdx);

                var model = new UserAvatarInfo(profileParam.UserId, url);
                userProfiles.Add(model);
            }

            Result = userProfiles.IsNullOrEmpty() ? UserAvatarInfoList.Empty : new UserAvatarInfoList(userProfiles.ToArray());
        }
    }
}
