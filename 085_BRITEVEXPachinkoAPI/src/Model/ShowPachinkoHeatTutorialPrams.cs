/*
 * Holds the view context and cancellation token for showing the pachinko heat tutorial; both
 * fields are readonly.
 */
using System.Threading;
using SF.Common.UI;

namespace BRITEVEX.Pachinko.API.Model
{
    public class ShowPachinkoHeatTutorialPrams
    {
        public readonly IViewContext ViewContext;
        public readonly CancellationToken Token;

        public ShowPachinkoHeatTutorialPrams(IViewContext viewContext, CancellationToken token)
        {
            ViewContext = viewContext;
            Token = token;
        }
    }
}
