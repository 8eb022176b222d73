/*
 * Acts as the feature's parent controller. When started, it builds the machine main controller and
 * then the prize pools controller through the factory and attaches both as children.
 */
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        public AdventuresJackpotRootController([NotNull] IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
           
        }

        protected override void OnStart()
        {
            AddJackpotController<AdventuresJackpotMachineMainController>();
            AddJackpotController<AdventuresJackpotPrizePoolsController>();

        }

        /// <summary>
        /// Each child is built by the factory and handed to AddController, which attaches it to
        /// this controller.
        /// </summary>
        private void AddJackpotController<T>() where T : ControllerBase
        {
            var c = _controllerFactory.CreateEx<T>().Build();
            AddController(c);
        }

        protected override void OnStop()
        {
            
        }

        protected override void OnDispose()
        {
           
        }
    }
}
