// Stand-in for the framework's feature info video command ("FeatureInfo"/"ShowFeatureInfoVideo"): plays the video at the
// request's address (or its dynamic asset's) in the in-app video popup, shown in the request's view context, and ends when the popup closes.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.Shared.InApp.Views;
using BRITEVEX.VideoPlayer.Factory;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Shared.FeatureInfoVideo.Command
{
    public class ShowFeatureInfoVideoCommand : EventBusCommand<ShowFeatureInfoParams>
    {
        private readonly IComponentContext _componentContext;

        public ShowFeatureInfoVideoCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IComponentContext componentContext)
            : base(responseWithTopic, busService)
        {
            _componentContext = componentContext;
        }

        protected override async Task ProcessCommand(ShowFeatureInfoParams param)
        {
            var videoUrl = param.VideoUrl;
            if (videoUrl == null && param.AssetInfo != null)
                videoUrl = await _componentContext.Resolve<IDynamicAssetsService>().GetAsset<string>(
                    new[] { param.AssetInfo.AssetId }, param.AssetInfo.AssetName, param.CancellationToken);
            var player = await _componentContext.Resolve<CreateVideoPlayerCommand>().Execute(param.ViewContext, param.CancellationToken, videoUrl);
            if (!player.IsSuccess || param.CancellationToken.IsCancellationRequested)
                return;

            using (var popup = _componentContext.Resolve<InAppVideoPopup>().SetData(player.VideoPlayer, true, null))
                await param.ViewContext.Show(popup, param.CancellationToken, null);
        }
    }
}
