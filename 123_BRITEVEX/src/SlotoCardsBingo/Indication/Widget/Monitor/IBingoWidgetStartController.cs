/*
 * Starts widget monitoring tied to a dispose token, and stops it on request.
 */
using System.Threading;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Monitor
{
	public interface IBingoWidgetStartController
	{
        void Start(CancellationToken disposeToken);
        void Stop();
    }
}
