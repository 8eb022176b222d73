/*
 * Thin wrapper over challenge storage for the current clan. Each member looks up the mascot
 * challenge model by the context's ClanId at call time, then returns its ready-to-collect rewards,
 * whether a reward sits at the final progress position, or the challenge id.
 */
using Monosyne.Ext;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.Context;
using BRITEVEX.ClansMascot.Common.Storage;

namespace BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor
{
	public class MascotItemReceivedRestoringChallengeInteractor : IMascotItemReceivedRestoringChallengeInteractor
	{
		private readonly IMascotChallengeStorage _challengeStorage;
		private readonly IClansMascotCharacterContext _mascotContext;

		public MascotItemReceivedRestoringChallengeInteractor( IMascotChallengeStorage challengeStorage, IClansMascotCharacterContext mascotContext )
		{
			_challengeStorage = challengeStorage;
			_mascotContext = mascotContext;
		}

		public ChallengeRewardModel[] GetReadyToCollectRewardList()
		{
			return _challengeStorage.GetMascotChallengeModel( _mascotContext.ClanId ).GetReadyToCollectRewards();
		}

		public bool IsFinalReward( ChallengeRewardModel reward )
		{
			// Finality depends only on the reward's ProgressPosition, checked against the model
			// fetched now rather than a cached one.
			return _challengeStorage.GetMascotChallengeModel( _mascotContext.ClanId ).IsFinalProgressPosition( reward.ProgressPosition );
		}

		public string GetChallengeId => _challengeStorage.GetMascotChallengeModel( _mascotContext.ClanId ).ChallengeId;
	}
}
