/*
 * Builds view data for milestones of the current challenge. Build loads the challenge state,
 * cached if present, and checks the requested id against its configuration id. It then runs one
 * task per index and waits for all of them. Each task finds the milestone config, sets the
 * enabled, current and last flags, picks the icon, and turns the preview of the reward with the
 * matching SKU id into ball and coin strings. Cancellation seen at any await yields null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.API.Tooltip;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LevelRushRally.Common.Presenter
{
	public class LevelRushRallyMilestoneViewDataBuilder : ILevelRushRallyMilestoneViewDataBuilder
	{
		/// <summary>
		/// SKU id that marks the reward whose raw data is sent for the reward preview; every
		/// requested milestone must contain one.
		/// </summary>
		private const long BallinkoSkuId = 146;

		private readonly ILevelRashRallyChallengeProvider _challengeProvider;
		private readonly ILevelRushRallyConfigProvider _levelRushRallyConfig;
		private readonly ILevelRushRallyMilestoneIconsProvider _iconsProvider;
		private readonly IFeatureProvider _featureProvider;
		private readonly GenericCommandProxy _genericCommandProxy;
		private readonly IPachinkoTextProvider _ballinkoTestsProvider;
		private readonly ILevelRushRallyMilestoneRewardValueFormatter _coinsFormatter;

		public LevelRushRallyMilestoneViewDataBuilder(
			ILevelRashRallyChallengeProvider challengeProvider,
			ILevelRushRallyConfigProvider levelRushRallyConfig,
			ILevelRushRallyMilestoneIconsProvider iconsProvider,
			IFeatureProvider featureProvider,
			GenericCommandProxy genericCommandProxy,
			ILevelRushRallyMilestoneRewardValueFormatter coinsFormatter)
		{
			_challengeProvider = challengeProvider;
			_levelRushRallyConfig = levelRushRallyConfig;
			_iconsProvider = iconsProvider;
			_genericCommandProxy = genericCommandProxy;
			_featureProvider = featureProvider;
			// The text provider is created here rather than injected, so every preview request
			// gets this empty one.
			_ballinkoTestsProvider = new EmptyPachinkoTextProvider();
			_coinsFormatter = coinsFormatter;
		}

		public async Task<IReadOnlyList<LevelRushRallyArenaMilestoneViewData>> Build(
			string challengeId,
			IReadOnlyList<int> milestoneIndexes,
			CancellationToken cancellationToken = default(CancellationToken),
			bool setupBallinkoIndication = false,
			bool showNextIndex = false)
		{
			var challengeState = await _challengeProvider.GetCurrentChallenge(true);
			if (cancellationToken.IsCancellationRequested) {
				return null;
			}
			// The comparison is against the configuration id, not ChallengeId, and a mismatch
			// throws instead of returning data.
			if (challengeState.ChallengeConfigId != challengeId) {
				throw new InvalidOperationException(
					$"Building milestone view data is supported for current milestone ONLY!. Current challenge id is {challengeState.ChallengeConfigId}, but requested one is {challengeId}");
			}

			var milestones = milestoneIndexes.ToArray();
			var milestonesViewDataTasks = new List<Task<LevelRushRallyArenaMilestoneViewData>>();
			for (int i = 0; i < milestones.Length; i++) {
				milestonesViewDataTasks.Add(BuildMilestoneViewData(challengeState, milestones[i], cancellationToken, setupBallinkoIndication, showNextIndex));
			}
			// The tasks run concurrently; if any throws, WhenAll rethrows it. Results are read in
			// input order, so the list matches milestoneIndexes.
			await Task.WhenAll(milestonesViewDataTasks);
			// A cancelled token stays cancelled, so any task that returned null is caught here and
			// the whole result becomes null.
			if (cancellationToken.IsCancellationRequested) {
				return null;
			}

			return milestonesViewDataTasks.Select(t => t.Result).ToList();
		}

		private async Task<LevelRushRallyArenaMilestoneViewData> BuildMilestoneViewData(
			LevelRushRallyChallengeState challengeState,
			int milestoneIndex,
			CancellationToken cancellationToken,
			bool setupBallinkoIndication,
			bool showNextIndex)
		{
			var milestoneConfig = challengeState.Config.Milestones.FirstOrDefault(m => m.Index == milestoneIndex);
			if (milestoneConfig == null) {
				throw new InvalidOperationException($"Can't find {milestoneIndex} in {challengeState.ChallengeConfigId} challenge");
			}

			var isMilestoneEnabled = IsMilestoneEnabled(challengeState, milestoneIndex);
			var iconAsset = GetMilestoneIcon(challengeState, milestoneIndex);
			// setupBallinkoIndication forces the current flag on for every requested milestone,
			// whatever the current index.
			var isCurrentMilestone = setupBallinkoIndication || IsCurrentMilestone(challengeState, milestoneIndex);
			var nextPodiumIndexStr = string.Empty;
			string podiumIndexStr;
			// For index 2 with showNextIndex, the podium shows 2 and the next shows 3. Without it,
			// the podium shows 3 and the next stays empty.
			if (showNextIndex) {
				podiumIndexStr = $"{milestoneIndex}";
				nextPodiumIndexStr = $"{milestoneIndex + 1}";
			} else {
				podiumIndexStr = $"{milestoneIndex + 1}";
			}
			var podiumType = IsLastMilestone(challengeState, milestoneIndex) ? PodiumType.Sigillum : PodiumType.Usual;
			// An exactly equal SKU id is required. Without such a reward the milestone can't be
			// built, and the exception fails the whole Build.
			var ballinkoDataModel = milestoneConfig.Rewards.FirstOrDefault(r => (long)r.SkuId == BallinkoSkuId);
			if (ballinkoDataModel == null) {
				throw new InvalidOperationException($"Challenge {challengeState.ChallengeConfigId} doesn't contain ballinko rewards.'");
			}
			var possibleRewards = await GetPachinkoRewards(ballinkoDataModel, _ballinkoTestsProvider, cancellationToken);
			if (cancellationToken.IsCancellationRequested) {
				return null;
			}
			// Both strings come from the preview model; with the feature off, they are the Empty
			// model's values.
			var currentBallinkoReward = $"{possibleRewards.JackpotBallsReward}";
			var currentcoinsReward = _coinsFormatter.Format(possibleRewards.TotalCoinsCoinsReward);
			var uiConfig = new LevelRushRallyArenaMilestoneViewData(iconAsset, currentBallinkoReward, currentcoinsReward, isCurrentMilestone, isMilestoneEnabled, podiumIndexStr, podiumType, true, nextPodiumIndexStr, currentcoinsReward);
			return uiConfig;
		}

		private Task<PachinkoPossibleRewardModel> GetPachinkoRewards(LevelRushRallyRewardDataModel skuData, IPachinkoTextProvider texts, CancellationToken token)
		{
			// Only with the segment feature enabled is the preview requested through the command
			// proxy, using the reward's raw data and the token. Otherwise a completed task with
			// the Empty model is returned and no request is made.
			if (_featureProvider.IsSegmentIdEnabled(GameFeature.PachinkoNewProbabilitiesMultliplier)) {
				return _genericCommandProxy.Execute<PachinkoPossibleRewardModel, GetPachinkoRewardsCommandParams>(
					"PachinkoTopic",
					"PachinkoGetMaxWin",
					new GetPachinkoRewardsCommandParams(
						new Pachinko.API.Dto.PachinkoPreviewRequestDto {
							skuData = skuData.RawData
						},
						token,
						texts, true));
			} else {
				return Task.FromResult(PachinkoPossibleRewardModel.Empty);
			}
		}

		/// <summary>
		/// Milestones up to and including the current index count as enabled: with current 2,
		/// indexes 0, 1 and 2 are enabled and 3 is not.
		/// </summary>
		public bool IsMilestoneEnabled(LevelRushRallyChallengeState challengeState, int milestoneIndex)
		{
			return milestoneIndex <= challengeState.CurrentMilestone.Index;
		}

		/// <summary>
		/// The icon name comes from the config provider and the asset from the icon provider; index
		/// 3 looks up milestone_icon_3.
		/// </summary>
		public IAssetInfo GetMilestoneIcon(LevelRushRallyChallengeState challengeState, int milestoneIndex)
		{
			var assetName = _levelRushRallyConfig.GetMilestoneIconAssetName(challengeState.ChallengeConfigId, milestoneIndex);
			return _iconsProvider.GetAsset(assetName);
		}

		public bool IsCurrentMilestone(LevelRushRallyChallengeState challengeState, int milestoneIndex)
		{
			return challengeState.CurrentMilestone.Index == milestoneIndex;
		}

		/// <summary>
		/// Compares with the last element of Milestones, so the result depends on list order rather
		/// than on the highest Index. An empty list gives false.
		/// </summary>
		public bool IsLastMilestone(LevelRushRallyChallengeState challengeState, int milestoneIndex)
		{
			return challengeState.Config.Milestones.Count > 0 &&
				challengeState.Config.Milestones.Last().Index == milestoneIndex;
		}
	}
}
