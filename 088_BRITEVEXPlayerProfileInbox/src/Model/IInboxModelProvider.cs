/*
 * Contract for feeding page data in with InjectData and producing the grouped inbox list with
 * BuildModel, which also takes a videoAdForceUpdate flag. Both of these methods are asynchronous
 * and take a cancellation token, while UpdateBonuses is synchronous.
 */
using BRITEVEX.MysteryGift.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Dto;
using BRITEVEX.PlayerProfile.Inbox.Model.Group;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.RewardedVideos.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.XHunt.Api.Model;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.Inbox.Model
{
    public interface IInboxModelProvider
    {
        Task InjectData(PlayerProfilePageData data, CancellationToken stopToken);

        Task<List<InboxGroupModel>> BuildModel(bool videoAdForceUpdate, CancellationToken stopToken);

        void UpdateBonuses();
    }
}
