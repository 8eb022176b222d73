// Stand-in for the framework's controller parameters contract (BRITEVEX.AutofacExtensions.Factories.IControllerParameters<T>):
// the parameters of one controller type, so that creating the controller from them names the type by the parameters alone
// (IControllerFactory.CreateEx(parameters, scope)).
using SF.Common.Controllers.Infra;

namespace BRITEVEX.AutofacExtensions.Factories
{
    public interface IControllerParameters<out T> where T : ControllerBase
    {
    }
}
