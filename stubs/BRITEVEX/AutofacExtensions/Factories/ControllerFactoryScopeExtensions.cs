// Stand-in for the framework's controller factory (BRITEVEX.AutofacExtensions.Factories), continued: a controller made
// with an argument of a given type, resolved in the scope given (none: the factory's own), as 125/Adventures makes its
// power-up controller.
using Autofac;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.AutofacExtensions.Factories
{
    public static class ControllerFactoryScopeExtensions
    {
        public static ControllerBuilder<T> CreateEx<T, TParameter>(this IControllerFactory factory, TParameter parameter, ILifetimeScope scope)
            where T : ControllerBase =>
            scope == null ? factory.CreateEx<T, TParameter>(parameter) : new ControllerBuilder<T>(scope, parameter, typeof(TParameter));
    }
}
