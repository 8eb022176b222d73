/*
 * Achievement model for a regular dash challenge that adds an Id and a mutable description to the
 * challenge rules model. Two shared instances mark special states: Empty for no data and Completed
 * for a finished challenge. HasNoData compares by reference against Empty, so only that exact
 * instance counts as empty, even if another instance holds the same empty values.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using BRITEVEX.Achievements.API.Model;
using ChallengeRulesModel = BRITEVEX.ChallengeRules.API.ChallengeRulesModel;

namespace BRITEVEX.Dashes.RegularChallenges.Api.Achievement {
	public class DashesRegularChallengeAchievementModel : ChallengeRulesModel {
		public static readonly DashesRegularChallengeAchievementModel Empty = 
			new DashesRegularChallengeAchievementModel(string.Empty, string.Empty, 0, 0, 0, new string[0], new Dictionary<string, double>());
		
		/// <summary>
		/// Completed has progress 100 against a target of 100, zero events and no asset keys or
		/// conditions.
		/// </summary>
		public static readonly DashesRegularChallengeAchievementModel Completed = 
			new DashesRegularChallengeAchievementModel(string.Empty, string.Empty, 100, 0, 100, new string[0], new Dictionary<string, double>());
		
		[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
		public readonly string Id;
		/// <summary>
		/// Starts empty and changes only through UpdateDescription.
		/// </summary>
		string _description = string.Empty;
		
		[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
		public DashesRegularChallengeAchievementModel(string id, 
			string guid,
			double progress,
			int eventsCount,
			double target,
			string[] assetKeys,
			Dictionary<string, double> conditions) : base(guid, progress, eventsCount, target, assetKeys, conditions) {
			this.Id = id;
		}
		public override bool HasNoData => this == Empty;

		public string Description => _description;

		public void UpdateDescription(string description) {
			_description = description;
		}
		
		/// <summary>
		/// Copies progress from another rules model through the base UpdateProgress; the readonly
		/// Id and the description are not touched.
		/// </summary>
		public void Update(ChallengeRulesModel model) {
			base.UpdateProgress(model);
		}
		[SuppressMessage("ReSharper", "UnusedMember.Global")]
		public override string ToString() {
			// Includes the base UniqueId and the runtime hash code, so two models with equal ids
			// can still be told apart in logs.
			return $"UniqueId = {UniqueId}; Id = {Id}; Hash {GetHashCode()}";
		}
	}
}
