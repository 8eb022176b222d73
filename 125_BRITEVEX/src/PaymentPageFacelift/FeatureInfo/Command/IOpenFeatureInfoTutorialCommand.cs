/*
 * Command run with a view context and a stop token that resolves to a bool result.
 */
using SF.Common.UI;
using System.Threading.Tasks;
using System.Threading;

namespace BRITEVEX.PaymentPageFacelift.FeatureInfo.Command
{
    public interface IOpenFeatureInfoTutorialCommand
    {
        Task<bool> Execute(IViewContext context, CancellationToken stopToken);
    }
}
