/*
 * Adapts an already built scene node to ILobbyBanner: InitBanner does no work and reports success
 * at once, and Dispose disposes the wrapped node.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.PaymentPageFacelift.View.Banner
{
    public class PaymentLobbyBanner : ILobbyBanner
    {
        public AbstractNode Node { get; private set; }
        
        public PaymentLobbyBanner(AbstractNode node)
        {
            Node = node;
        }

        public Task<bool> InitBanner(UserMessageModel message, CancellationToken cancellationToken)
        {
            return Task.FromResult(true);
        }

        public void Dispose()
        {
            Node.Dispose();
        }
    }
}
