// What the clan wall opens with: the wall (the clan) by id and name, its members, its channels (by name, and grouped by
// tab), the view context and holder to show in, and the tokens that close it.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace BRITEVEX.Wall.API.Models
{
    public class WallStartParameters
    {
        public WallStartParameters(string wallId, string wallName, WallUserModel[] users, IWallChannelModel[] channelModels,
            IViewContext viewContext, CancellationToken cancellationToken, ContainerNode holder,
            CancellationTokenSource externalTokenSource)
        {
            WallId = wallId;
            WallName = wallName;
            Users = users;
            ChannelModels = channelModels;
            ViewContext = viewContext;
            CancellationToken = cancellationToken;
            Holder = holder;
            ExternalTokenSource = externalTokenSource;
        }

        public string WallId { get; }

        public string WallName { get; }

        public WallUserModel[] Users { get; }

        public IWallChannelModel[] ChannelModels { get; }

        /// <summary>The channels' names on the wall server.</summary>
        public string[] Channels => ChannelModels.Select(channel => channel.Name).ToArray();

        /// <summary>Each tab with its channels' names, in the tabs' order.</summary>
        public Dictionary<WallTab, string[]> TabToChannels => ChannelModels
            .GroupBy(channel => channel.OwnTab)
            .OrderBy(group => group.Key)
            .ToDictionary(group => group.Key, group => group.Select(channel => channel.Name).ToArray());

        public IViewContext ViewContext { get; }

        public CancellationToken CancellationToken { get; }

        public ContainerNode Holder { get; }

        public CancellationTokenSource ExternalTokenSource { get; }
    }
}
