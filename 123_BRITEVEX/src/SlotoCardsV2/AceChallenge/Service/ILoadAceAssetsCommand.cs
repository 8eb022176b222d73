/*
 * Loads ace assets for an album, can be cancelled, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Service
{
	public interface ILoadAceAssetsCommand
	{
		Task<bool> Load(int albumId, CancellationToken token);
	}
}
