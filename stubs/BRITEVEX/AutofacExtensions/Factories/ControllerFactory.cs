// Stand-in for the framework's controller factory (BRITEVEX.AutofacExtensions.Factories.ControllerFactory) and its
// builder: a controller is resolved from the lifetime scope the factory was resolved in (so it gets that scope's
// services, e.g. a session's), or from the scope it is created with, with the view context it is built with handed to
// its constructor and set as its ViewContext, and the canvas it is built with set as its Canvas; an argument it is created with (other than a scope) goes to its
// constructor; Set runs an action on it once it is made.
using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.AutofacExtensions.Factories
{
    public class ControllerFactory : IControllerFactory
    {
        private readonly ILifetimeScope _scope;

        public ControllerFactory(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public ControllerBuilder<T> CreateEx<T>() where T : ControllerBase => new ControllerBuilder<T>(_scope);

        public ControllerBuilder<T> CreateEx<T>(object parameter) where T : ControllerBase =>
            parameter is ILifetimeScope scope ? new ControllerBuilder<T>(scope) : new ControllerBuilder<T>(_scope, parameter);

        /// <summary>The argument goes to the controller's constructor, which is resolved in the scope given (none: the factory's).</summary>
        public ControllerBuilder<T> CreateEx<T>(object parameter, ILifetimeScope scope) where T : ControllerBase =>
            new ControllerBuilder<T>(scope ?? _scope, parameter);

        /// <summary>The parameter is handed to the controller as a TParameter (its constructor asks for that type), and as its own type.</summary>
        public ControllerBuilder<T> CreateEx<T, TParameter>(TParameter parameter) where T : ControllerBase =>
            parameter is ILifetimeScope ? CreateEx<T>((object)parameter) : new ControllerBuilder<T>(_scope, parameter, typeof(TParameter));
    }

    public class ControllerBuilder<T> where T : ControllerBase
    {
        private readonly ILifetimeScope _scope;
        private readonly object _parameter;
        private readonly List<System.Action<T>> _setters = new List<System.Action<T>>();
        private IViewContext _viewContext;
        private Monosyne.Scene.V3.ContainerNode _canvas;

        private readonly System.Type _parameterType;

        public ControllerBuilder(ILifetimeScope scope, object parameter = null, System.Type parameterType = null)
        {
            _scope = scope;
            _parameter = parameter;
            _parameterType = parameterType;
        }

        public ControllerBuilder<T> Set(System.Action<T> setter)
        {
            _setters.Add(setter);
            return this;
        }

        public ControllerBuilder<T> Set<TController>(System.Action<TController> setter) where TController : T =>
            Set(controller => setter((TController)controller));

        /// <summary>The canvas the controller's views go on.</summary>
        public ControllerBuilder<T> WithCanvas(Monosyne.Scene.V3.ContainerNode canvas)
        {
            _canvas = canvas;
            return this;
        }

        public ControllerBuilder<T> WithContext(IViewContext viewContext)
        {
            _viewContext = viewContext;
            return this;
        }

        public System.Threading.Tasks.Task<T> BuildAsync() => System.Threading.Tasks.Task.FromResult(Build());

        public T Build()
        {
            var parameters = new List<Parameter>();
            if (_viewContext != null)
                parameters.Add(new TypedParameter(typeof(IViewContext), _viewContext));
            if (_parameter != null)
            {
                parameters.Add(new TypedParameter(_parameterType ?? _parameter.GetType(), _parameter));
                if (_parameterType != null && _parameterType != _parameter.GetType())
                    parameters.Add(new TypedParameter(_parameter.GetType(), _parameter));
            }
            var controller = _scope.Resolve<T>(parameters);
            if (controller.Scope == null)
                controller.Scope = _scope;
            if (_viewContext != null)
                controller.ViewContext = SF.Common.View.ViewContext.Over(_viewContext);
            if (_canvas != null)
                controller.SetCanvas(_canvas);
            foreach (var setter in _setters)
                setter(controller);
            return controller;
        }
    }

    public class ControllerFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ControllerFactory>().AsSelf().As<IControllerFactory>();
        }
    }
}
