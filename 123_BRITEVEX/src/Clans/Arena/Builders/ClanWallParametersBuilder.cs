/*
 * Gathers everything needed to open a clan wall. Build finds the own user's role and asks each
 * injected channel provider whether it applies to that role and the clan type. It converts the
 * clan users to wall users and packs them, the chosen channel models and the caller's view
 * context, token, holder and token source into WallStartParameters. GetChannelModels is public, so
 * the channel list can also be built without a full Build.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Builders.Wall.Channel;
using BRITEVEX.Wall.API.Models;
using XLog;

namespace BRITEVEX.Clans.Arena.Builders
{
    public class ClanWallParametersBuilder
    {
        private readonly IEnumerable<IClanWallChannelProvider> _channelProviders;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanWallParametersBuilder));

        public ClanWallParametersBuilder(IEnumerable<IClanWallChannelProvider> channelProviders)
        {
            _channelProviders = channelProviders;
        }

        public WallStartParameters Build(
            ClanModel clanModel, ClanUserModel[] users, IViewContext viewContext, CancellationToken cancellationToken, 
            ContainerNode holder, CancellationTokenSource externalTokenSource)
        {
            // If no user is flagged as own, the role falls back to Member and an error is logged,
            // so the wall still opens with the channels a member would get.
            var ownUser = users.FirstOrDefault(user => user.IsOwn);
            var role = ownUser?.UserRole ?? ClanUserRole.Member;
            if (ownUser == null)
            {
                Log.Error("Own user is not found in user list. using role = Member");
            }

            var channelModels = GetChannelModels(role, clanModel.Type);
            return new WallStartParameters(
                clanModel.Id, clanModel.Name, BuildWallUserModels(users), channelModels, viewContext, 
                cancellationToken, holder, externalTokenSource);
        }

        public IWallChannelModel[] GetChannelModels(ClanUserRole userRole, ClanType clanType)
        {
            var parameters = new ClanWallChannelProviderParameters(userRole, clanType);
            // Each provider is asked CanProvide with the same parameters, and each one that
            // accepts builds its model. The models are sorted by OwnTab; OrderBy is stable, so
            // models sharing a tab keep the providers' injected order.
            return _channelProviders
                .Where(provider => provider.CanProvide(parameters))
                .Select(provider => provider.Provide())
                .OrderBy(model => model.OwnTab)
                .ToArray();
        }

        private WallUserModel[] BuildWallUserModels(ClanUserModel[] users)
        { 
            // The output has the same length and order as the input: one wall user per clan user.
            var wallModels = new WallUserModel[users.Length];
            for (int i = 0; i < users.Length; i++)
            {
                var user = users[i];
                wallModels[i] = new WallUserModel(user.Name, user.Id, ConvertRole(user.UserRole), user.IsOwn, user.AvatarUrl);
            }
            return wallModels;
        }

        private WallUserRole ConvertRole(ClanUserRole clanUserRole)
        {
            // Only Owner becomes Admin; every other clan role becomes Member.
            return clanUserRole == ClanUserRole.Owner ? WallUserRole.Admin : WallUserRole.Member;
        }
    }
}
