/*
 * Holds one set of regular challenges with their arena guid and expiration, plus queries over
 * their statuses. Initial, Empty and Expired hold identical empty data and differ only by
 * reference. IsValid is false for those three and true for any other instance, and AllCompleted,
 * HasFailed and HasExtended return false unless IsValid holds.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Dto;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model {
	public class DashesRegularChallengesStorage {
		public static readonly DashesRegularChallengesStorage Initial = new DashesRegularChallengesStorage(
			arenaGuid: string.Empty,
			expiration: DateTime.MinValue,
			challenges: new DashesRegularChallengeModel[0]
		);
		public static readonly DashesRegularChallengesStorage Empty = new DashesRegularChallengesStorage(
			arenaGuid: string.Empty,
			expiration:  DateTime.MinValue,
			challenges: new DashesRegularChallengeModel[0]
		);
		public static readonly DashesRegularChallengesStorage Expired = new DashesRegularChallengesStorage(
			arenaGuid: string.Empty,
			expiration: DateTime.MinValue,
			challenges: new DashesRegularChallengeModel[0]
		);

		[SuppressMessage("ReSharper", "UnusedMember.Global")]
		public readonly string ArenaGuid;
		public readonly DateTime Expiration;
		public readonly DashesRegularChallengeModel[] Challenges;

		public DashesRegularChallengesStorage(
			string arenaGuid, 
			DateTime expiration,
			DashesRegularChallengeModel[] challenges) {
			this.ArenaGuid = arenaGuid;
			this.Expiration = expiration;
			this.Challenges = challenges;
		}
		
		public bool IsValid => this != Empty && this != Initial && this != Expired;

		/// <summary>
		/// Picks the first Running or Failed challenge, then the last Finished one that still has a
		/// reward, then the Empty challenge. Example: [Finished with reward, Running] yields the
		/// Running one.
		/// </summary>
		public DashesRegularChallengeModel CurrentChallenge {
			get {
				var currentChallenge = Challenges
					.FirstOrDefault(c => c.SupportProgress);

				currentChallenge ??= Challenges
					.LastOrDefault(c => c.Status == DashesRegularChallengeStatus.Finished && c.HasReward);
				
				return currentChallenge ?? DashesRegularChallengeModel.Empty;
			}
		}
		
		/// <summary>
		/// All is true on an empty array, so only the IsValid check keeps the shared empty
		/// instances from reporting all completed.
		/// </summary>
		public bool AllCompleted {
			get {
				return IsValid && Challenges.All(challenge => 
					challenge.Status == DashesRegularChallengeStatus.Finished && !challenge.HasReward);
			}
		}

		public bool HasFailed {
			get {
				return IsValid && Challenges.Any(challenge => challenge.Status == DashesRegularChallengeStatus.Failed);
			}
		}
		
		public bool HasExtended {
			get {
				return IsValid && 
				       Challenges.Any(challenge => challenge.Status == DashesRegularChallengeStatus.Failed && challenge.Extendable);
			}
		}
		
		public int TotalCount => Challenges.Length;

		/// <summary>
		/// Counts every challenge except those Finished with no reward, the opposite of the
		/// AllCompleted test; it is not gated by IsValid and gives 0 for empty storages.
		/// </summary>
		public int UncompletedCount {
			get {
				return Challenges.Count(challenge =>
					challenge.Status != DashesRegularChallengeStatus.Finished || challenge.HasReward);
			}
		}

		public DashesRegularChallengeModel[] UncollectedChallenges {
			get {
				return Challenges
					.Where(challenge => challenge.AvailableForCollect)
					.ToArray();
			}
		}
	}
}
