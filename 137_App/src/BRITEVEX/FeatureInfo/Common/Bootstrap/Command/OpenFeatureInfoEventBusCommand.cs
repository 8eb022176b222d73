using System.Threading.Tasks;
using BRITEVEX.FeatureInfo.API.Context;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap.Command
{
    /// <summary>
    /// Answers "BRITEVEX.FeatureInfo"/"OpenFeatureInfo" (the features' info buttons): opens the feature info screen of the
    /// context given and completes when the screen ends.
    /// </summary>
    public class OpenFeatureInfoEventBusCommand : EventBusCommand<IFeatureInfoContext>
    {
        private readonly IOpenFeatureInfoCommand _openFeatureInfoCommand;

        public OpenFeatureInfoEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IOpenFeatureInfoCommand openFeatureInfoCommand)
            : base(responseWithTopic, busService)
        {
            _openFeatureInfoCommand = openFeatureInfoCommand;
            RaiseEventOnComplete = true;
        }

        protected override Task ProcessCommand(IFeatureInfoContext context) => _openFeatureInfoCommand.Execute(context);
    }
}
