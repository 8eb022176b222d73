/*
 * Immutable model of one regular challenge built from server data, with flags derived from its
 * status and reward. The shared Empty instance has id 0, index 0, Locked status and empty strings
 * and keys; the storage returns it when no challenge qualifies as current.
 */
using System.Diagnostics.CodeAnalysis;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model {
	public class DashesRegularChallengeModel {
		[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
		public readonly long Id;
		
		/// <summary>
		/// Is 1-based when built from server data; it is 0 only in Empty.
		/// </summary>
		public readonly int Index;
		
		public readonly DashesRegularChallengeStatus Status;
		
		public readonly bool Extendable;
		
		public readonly string AchievementId;
		
		public readonly string BundleId;
		
		public readonly string[] AssetKeys;
		
		public readonly string RewardId;
		
		public static readonly DashesRegularChallengeModel Empty = new DashesRegularChallengeModel(
			id: 0,
			index: 0, 
			status: DashesRegularChallengeStatus.Locked, 
			extendable: false,
			rewardId: string.Empty, 
			achievementId: string.Empty, 
			bundleId: string.Empty,
			assetKeys: new string[0] );

		public DashesRegularChallengeModel(
			long id,
			int index, 
			DashesRegularChallengeStatus status,
			bool extendable,
			string rewardId, 
			string achievementId, 
			string bundleId,
			string[] assetKeys) {
			this.Id = id;
			this.Index = index;
			this.Status = status;
			this.Extendable = extendable;
			AchievementId = achievementId;
			BundleId = bundleId;
			AssetKeys = assetKeys;
			RewardId = rewardId;
		}
		/// <summary>
		/// False for a null or empty RewardId, which the builder sets when the server reward is not
		/// among the active rewards.
		/// </summary>
		public bool HasReward => !string.IsNullOrEmpty(RewardId);
		public bool IsFailed => Status == DashesRegularChallengeStatus.Failed;
		
		/// <summary>
		/// True for Running and Failed challenges, which the storage picks first as the current
		/// challenge.
		/// </summary>
		public bool SupportProgress => IsFailed || Status == DashesRegularChallengeStatus.Running;
		 /// <summary>
		 /// Needs both Finished status and a reward, so a Finished challenge with an empty RewardId
		 /// is not collectable.
		 /// </summary>
		 public bool AvailableForCollect => Status == DashesRegularChallengeStatus.Finished && HasReward;
	}
}
