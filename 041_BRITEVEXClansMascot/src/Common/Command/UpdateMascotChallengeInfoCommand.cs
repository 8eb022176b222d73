/*
 * Refreshes mascot challenge info for a clan by forwarding the call directly to the challenge info
 * provider.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Common.Provider;

namespace BRITEVEX.ClansMascot.Common.Command
{
	internal class UpdateMascotChallengeInfoCommand: IUpdateMascotChallengeInfoCommand
	{
		private readonly IMascotChallengeInfoProvider _mascotChallengeInfoProvider;

		public UpdateMascotChallengeInfoCommand (IMascotChallengeInfoProvider mascotChallengeInfoProvider)
		{
			_mascotChallengeInfoProvider = mascotChallengeInfoProvider;
		}

		public Task<bool> Execute (string clanId,
		                           string cacheToken,
		                           CancellationToken stopToken)
		{
			// The provider's task is returned without awaiting, so its result, cancellation and
			// exceptions reach the caller unchanged.
			return _mascotChallengeInfoProvider.UpdateMascotChallengeModel (clanId, cacheToken, stopToken);
		}
	}
}
