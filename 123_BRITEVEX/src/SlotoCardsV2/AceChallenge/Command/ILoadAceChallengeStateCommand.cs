/*
 * Loads the AceChallengeState for an album id. The stop token can cancel the load.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
	public interface ILoadAceChallengeStateCommand
	{
		Task<AceChallengeState> Execute(int albumId, CancellationToken stopToken);
	}
}
