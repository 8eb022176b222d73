/*
 * Base for the feature's composite controllers: starting one calls AddControllers, where a
 * subclass creates its child controllers through AddController. The base adds no logic of its own
 * on initialize, stop or dispose.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.SagaJackpot.Controller
{
    public abstract class SagaJackpotControllerBase : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        protected SagaJackpotControllerBase(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {}

        protected override void OnStart()
        {
            AddControllers();
        }

        protected abstract void AddControllers();

        /// <summary>
        /// The child is built by the factory, then gets this controller's view context and is
        /// registered as a child, all before its Start runs. The started instance is returned so
        /// the subclass can keep a reference to it.
        /// </summary>
        protected T AddController<T>() where T : ControllerBase
        { 
            T controller = _controllerFactory.CreateEx<T>().Build();
            controller.SetViewContext(ViewContext);
            AddController(controller);
            controller.Start();
            return controller;
        }

        protected override void OnStop()
        { }

        protected override void OnDispose()
        { }
    }
}
