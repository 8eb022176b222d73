using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.SecondCurrency.API
{
    /// <summary>
    /// Adds the gem balance indicator to a controller's screen at the given placeholder.
    /// </summary>
    public interface IAddSecondCurrencyButtonCommand
    {
        void Execute(IControllerBase controller, ContainerNode buttonPlaceholder);
    }
}
