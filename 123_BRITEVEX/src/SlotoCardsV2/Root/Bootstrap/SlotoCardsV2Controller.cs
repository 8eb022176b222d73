/*
 * Root controller of the SlotoCardsV2 feature. When it starts, it uses the injected factory to
 * build a CardsReceived controller and passes that controller to AddController. Its initialize,
 * stop and dispose hooks do no work of their own.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.SlotoCardsV2.Root.Bootstrap
{
    public class SlotoCardsV2Controller : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        public SlotoCardsV2Controller(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        #region ControllerBase members

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The child controller is built only when this controller starts, not when it
            // initializes.
            InitCardsReceivedController();
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        #endregion

        private void InitCardsReceivedController()
        {
            var controller = _controllerFactory.CreateEx<CardsReceived.Bootstrap.CardsReceivedController>(null).Build();
            AddController(controller);
        }
    }
}
