/*
 * Base for controllers that build child controllers through an injected factory. AddController
 * creates each child with a null lifetime scope, gives it this controller's view context, runs the
 * optional setup callback and then attaches the child. The initialize, stop and dispose hooks do
 * nothing.
 */
using System;
using Autofac;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Dashes.Common.Controller
{
    public abstract class DashesMainControllerBase : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        protected DashesMainControllerBase(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected void AddController<T>(Action<T> prepareAction = null) where T : ControllerBase
        {
            var controller = _controllerFactory
                .CreateEx<T>((ILifetimeScope) null)
                .Build();
            // The view context is set before prepareAction runs, so the callback can already rely
            // on it.
            controller.SetViewContext(ViewContext);
            prepareAction?.Invoke(controller);
            base.AddController(controller);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
