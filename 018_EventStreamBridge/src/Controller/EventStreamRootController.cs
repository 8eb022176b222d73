/*
 * Builds the event stream bridge's child controllers when it initializes. The SlotoBucks and
 * Stories controllers are created only when the feature provider reports that feature id as
 * enabled. The client metric and machine metric controllers are always added. Each controller is
 * built through the controller factory and handed to AddController.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;

namespace EventStreamBridge.Controller
{
    public class EventStreamRootController : ControllerBase
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IControllerFactory _controllerFactory;

        public EventStreamRootController(IFeatureProvider featureProvider,
            IControllerFactory controllerFactory)
        {
            _featureProvider = featureProvider;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoBucks))
            {
                AddController(_controllerFactory.CreateEx<SlotoBucksEventStreamController>().Build());
            }

            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.Stories))
            {
                AddController(_controllerFactory.CreateEx<SlotoStoriesEventStreamController>().Build());
            }

            // Added with no feature check. MachineMetricsController's timer and counter messages
            // reach analytics only through this controller's subscriptions.
            AddController(_controllerFactory.CreateEx<DynamicClientMetricController>().Build());
            AddController(_controllerFactory.CreateEx<MachineMetricsController>().Build());
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
