/*
 * Waits by DashesSyncType directly rather than through a context object, taking a
 * CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Dashes.Common.Sync
{
	public interface IDashesSyncContextProvider
	{
		Task<Unit> Wait(DashesSyncType type, CancellationToken token);
	}
}
