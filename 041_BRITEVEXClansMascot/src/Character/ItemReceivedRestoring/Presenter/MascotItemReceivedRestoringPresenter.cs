/*
 * Restores item-received popups for challenge rewards that are ready to collect. It gets the
 * pending rewards for the current clan and walks them in order, starting one
 * MascotItemRestoreToReceiveRouter child per reward and awaiting it before moving to the next. It
 * completes when the list is empty or every reward is handled, and it returns early if it was
 * completed in the meantime. Each child is told the items of the rewards not yet handled, so those
 * can be pre-hidden.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansMascot.Character.ItemReceivedRestoring.Presenter
{
	public class MascotItemReceivedRestoringPresenter : PresenterBase
	{
		private readonly IMascotItemReceivedRestoringChallengeInteractor _challengeInteractor;
		private readonly IMascotInfoItemReceivedRestoringInteractor _mascotInfoInteractor;

		private static readonly Logger Log = LogManager.Default.GetLogger( "MascotItemReceivedRestoringPresenter" );

		public MascotItemReceivedRestoringPresenter( IMascotItemReceivedRestoringChallengeInteractor challengeInteractor, IMascotInfoItemReceivedRestoringInteractor mascotInfoInteractor )
		{
			_challengeInteractor = challengeInteractor;
			_mascotInfoInteractor = mascotInfoInteractor;
		}

		protected override async Task OnInitialize()
		{
			var rewards = _challengeInteractor.GetReadyToCollectRewardList();
			if ( rewards.IsNullOrEmpty() )
			{
				Log.Info( "No need to restore Item Received popups. No rewards pending to collect" );
				Complete();
				return;
			}

			Log.Info( $"Restore Item Received popups. Amount popups to restore:{rewards.Length}" );

			var challengeId = _challengeInteractor.GetChallengeId;
			// Milestone ids are taken once, up front. processedMilestones grows after each reward,
			// so later rewards pre-hide fewer items.
			var allMilestonesToProceed = rewards.Select( reward => reward.MilestoneId ).ToArray();
			var processedMilestones = new System.Collections.Generic.List<int>();
			foreach ( var reward in rewards )
			{
				await ProceedOneReward( allMilestonesToProceed, processedMilestones, reward, challengeId );
				// If this presenter was completed while the child ran, it stops here without
				// recording the milestone.
				if ( Completed )
					return;

				processedMilestones.Add( reward.MilestoneId );
			}

			Complete();
		}

		private Task ProceedOneReward( int[] allMilestonesToProceed, System.Collections.Generic.List<int> processedMilestones, ChallengeRewardModel reward, string challengeId )
		{
			// For rewards on milestones [1, 2, 3], the first reward pre-hides the items of 1, 2
			// and 3 (its own included), the second those of 2 and 3, and the third only those of
			// 3.
			var milestonesToPreHide = allMilestonesToProceed.Except( processedMilestones ).ToArray();
			var itemsToPreHide = _mascotInfoInteractor.GetItemsForMilestones( milestonesToPreHide );
			var baseItem = _mascotInfoInteractor.GetBaseItemForMilestone( reward.MilestoneId );
			// A milestone without a base item is logged and skipped with a completed task. The
			// loop still adds that milestone to processedMilestones afterwards.
			if ( string.IsNullOrEmpty( baseItem ) )
			{
				Log.Error( $"No item to show for milestoneId:{reward.MilestoneId}. Skipping rewardId:{reward.RewardId}" );
				return Task.CompletedTask;
			}

			var isFinalReward = _challengeInteractor.IsFinalReward( reward );
			var parameters = new MascotItemRestoreToReceiveRouter.Parameters( challengeId, reward.RewardId, isFinalReward, baseItem, itemsToPreHide, reward.BundleId );
			// The loop in OnInitialize awaits this task before it starts the next reward.
			return AddChild<MascotItemRestoreToReceiveRouter, MascotItemRestoreToReceiveRouter.Parameters>( parameters ).Observe();
		}

		protected override void OnDispose()
		{
		}
	}
}
