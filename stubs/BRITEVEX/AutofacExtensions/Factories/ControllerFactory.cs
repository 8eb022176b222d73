// Stand-in for the framework's controller factory (BRITEVEX.AutofacExtensions.Factories.ControllerFactory) and its
// builder: a controller is resolved from the lifetime scope the factory was resolved in (so it gets that scope's
// services, e.g. a session's), with the view context it is built with handed to its constructor.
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
    }

    public class ControllerBuilder<T> where T : ControllerBase
    {
        private readonly ILifetimeScope _scope;
        private IViewContext _viewContext;

        public ControllerBuilder(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public ControllerBuilder<T> WithContext(IViewContext viewContext)
        {
            _viewContext = viewContext;
            return this;
        }

        public T Build()
        {
            var parameters = new List<Parameter>();
            if (_viewContext != null)
                parameters.Add(new TypedParameter(typeof(IViewContext), _viewContext));
            return _scope.Resolve<T>(parameters);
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
