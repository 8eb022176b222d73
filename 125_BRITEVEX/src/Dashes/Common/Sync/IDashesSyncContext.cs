/*
 * Pairs a DashesSyncType with a Wait that yields a Unit and takes a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Dashes.Common.Sync
{
	public interface IDashesSyncContext
	{
		DashesSyncType SyncType { get; }
		Task<Unit> Wait(CancellationToken token);
	}
}
