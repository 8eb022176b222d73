// Stand-in for the framework's controller factory extensions (BRITEVEX.AutofacExtensions.Factories): a controller
// created from its own parameters type (IControllerParameters<T>), the parameters going to its constructor.
using Autofac;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.AutofacExtensions.Factories
{
    public static class ControllerParametersExtensions
    {
        public static ControllerBuilder<T> CreateEx<T>(this IControllerFactory factory, IControllerParameters<T> parameters, ILifetimeScope scope)
            where T : ControllerBase =>
            factory.CreateEx<T>(parameters, scope);

        /// <summary>The same, in the factory's own scope (125/Saga's island controllers).</summary>
        public static ControllerBuilder<T> CreateEx<T>(this IControllerFactory factory, IControllerParameters<T> parameters)
            where T : ControllerBase =>
            factory.CreateEx<T>(parameters);
    }
}
