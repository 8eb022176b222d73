/*
 * Acts as the root of this feature's controller tree, which the module starter builds. When it
 * starts, it creates the sharing-checkbox and app-centre setting controllers through the factory
 * and attaches them as children.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Ftue.Controller
{
    public class FtueRootController : ControllerBase
    {
        #region Fields

        private readonly IControllerFactory _controllerFactory;

        #endregion

        #region Constructor

        public FtueRootController(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        #endregion

        #region Overrides Of ControllerBase

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        #endregion

        #region Overrides of ControllerBase

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The children are built when this controller starts, not in its constructor, and each
            // is handed to the base class through AddController.
            var ftueSharingCheckBoxStateController = _controllerFactory.CreateEx<FtueSharingCheckBoxStateController>().Build();
            AddController(ftueSharingCheckBoxStateController);
            AddController(_controllerFactory.CreateEx<FtueAppCentreSettingController>().Build());
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        #endregion
    }
}
