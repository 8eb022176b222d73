using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.SecondCurrency.API
{
    /// <summary>
    /// Shows a gem indicator in the placeholder that counts from the balance before the delta to the refreshed one.
    /// </summary>
    public interface ISecondCurrencyFlyAnimationCommand
    {
        Task Execute(ContainerNode gemsIndicationPlaceholder, double gemsBalanceDelta, CancellationToken token);
    }
}
