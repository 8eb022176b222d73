// Stand-in for the framework's controller factory contract (BRITEVEX.AutofacExtensions.Factories.IControllerFactory):
// CreateEx<T>() starts a controller's builder; the controller is made when the builder is built.
using SF.Common.Controllers.Infra;

namespace BRITEVEX.AutofacExtensions.Factories
{
    public interface IControllerFactory
    {
        ControllerBuilder<T> CreateEx<T>() where T : ControllerBase;

        /// <summary>The argument goes to the controller's constructor; a lifetime scope is where it is resolved.</summary>
        ControllerBuilder<T> CreateEx<T>(object parameter) where T : ControllerBase;

        /// <summary>As CreateEx with an argument, the controller resolved in the scope given.</summary>
        ControllerBuilder<T> CreateEx<T>(object parameter, global::Autofac.ILifetimeScope scope) where T : ControllerBase;

        /// <summary>As CreateEx with an argument, of a given type.</summary>
        ControllerBuilder<T> CreateEx<T, TParameter>(TParameter parameter) where T : ControllerBase;
    }
}
