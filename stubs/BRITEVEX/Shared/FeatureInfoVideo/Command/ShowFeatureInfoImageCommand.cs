// Stand-in for the framework's feature info image command ("FeatureInfo"/"ShowFeatureInfoImage"): shows the picture at
// the request's address in the info image popup, in the request's view context, and ends when the popup closes.
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.Shared.FeatureInfoVideo.View;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Shared.FeatureInfoVideo.Command
{
    public class ShowFeatureInfoImageCommand : EventBusCommand<ShowFeatureInfoParams>
    {
        private readonly IComponentContext _componentContext;

        public ShowFeatureInfoImageCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IComponentContext componentContext)
            : base(responseWithTopic, busService)
        {
            _componentContext = componentContext;
        }

        protected override async Task ProcessCommand(ShowFeatureInfoParams param)
        {
            using (var popup = _componentContext.Resolve<FeatureInfoImagePopup>().SetData(param.VideoUrl, param.Closable))
                await param.ViewContext.Show(popup, param.CancellationToken, null);
        }
    }
}
