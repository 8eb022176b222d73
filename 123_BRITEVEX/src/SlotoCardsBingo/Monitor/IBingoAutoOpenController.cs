/*
 * Starts auto-open control tied to a dispose token, and stops it on request.
 */
using System.Threading;

namespace BRITEVEX.SlotoCardsBingo.Monitor
{
	public interface IBingoAutoOpenController
	{
        void Start(CancellationToken disposeToken);
        void Stop();
    }
}
