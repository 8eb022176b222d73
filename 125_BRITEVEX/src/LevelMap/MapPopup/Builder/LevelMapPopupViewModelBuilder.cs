/*
 * Builds the popup view model. It derives the scroll config from the map view and places each
 * level along the curve by adding up half-widths. It then tells the map its content length and
 * visible length, and collects the avatar, the progress, the previously shown level and the active
 * milestone's coin amount.
 */
using System.Linq;
using Core.Utils;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Builder
{
    public class LevelMapPopupViewModelBuilder : ILevelMapPopupViewModelBuilder
    {
		private readonly ILevelMapScrollConfigBuilder _scrollConfigBuilder;

		public LevelMapPopupViewModelBuilder(ILevelMapScrollConfigBuilder scrollConfigBuilder)
		{
			_scrollConfigBuilder = scrollConfigBuilder;
		}

		public LevelMapPopupViewModel Build(LevelMapCollectedData parameters)
		{
			var map = parameters.LevelMapView;
			var mapModel = parameters.MapModel;
			var scrollConfig = _scrollConfigBuilder.Build(map);

			// Layout starts at the scroll start offset. The content length is the final location
			// minus that offset. For example, with offset 100 and two levels of width 40 and 60,
			// the centres land at 100 and 150, so the content length is 50.
			var location = 0f;
			location += scrollConfig.ScrollStartOffset;
			var levels = CreateLevelsViewModels(mapModel, parameters.WidthMap, ref location);
			var totalContentLength = location - scrollConfig.ScrollStartOffset;

			// Both lengths are truncated to int before being passed to the map.
			map.InitScroll((int)totalContentLength, (int)CalculateVisibleContentLength(scrollConfig));
			// The avatar gets the first level, or null when the map has no steps.
			var avatar = new LevelMapAvatarViewModel(parameters.AvatarUrl, levels.FirstOrDefault());
			var coinsAmount = TryGetActiveCoinsAmount(parameters.ActiveMilestone);

			return new LevelMapPopupViewModel(scrollConfig, levels, avatar, mapModel.Progress, mapModel.PrevShownLevel, coinsAmount);
		}

		/// <summary>
		/// The visible length is the curve length minus the start offset and the finish gap. For
		/// example, 1000 - 100 - 150 gives 750.
		/// </summary>
		private static float CalculateVisibleContentLength(LevelMapScrollConfig scrollConfig) => 
			scrollConfig.CurveModel.TotalLength - scrollConfig.ScrollStartOffset - scrollConfig.ScrollFinishGap;

		private static LevelMapItemViewModelBase[] CreateLevelsViewModels(LevelMapModel mapModel, LevelMapScrollItemsWidthHolder widthMap, ref float location)
		{
			// With no steps, location is left unchanged, so the content length comes out as 0.
			if (mapModel.StepsCount == 0)
			{
				return Array<LevelMapItemViewModelBase>.Empty;
			}

			var locationValue = location;
			var levels = new LevelMapItemViewModelBase[mapModel.StepsCount];
			for (var level = 1; level <= levels.Length; level++)
			{
				var levelViewModel = BuildModelAndUpdateLocation(mapModel.LevelsList[level - 1], widthMap, level, ref locationValue);
				SetAdditionalData(levelViewModel);
				levels[level - 1] = levelViewModel;
			}

			// Removing the last item's trailing half-width makes the end location its centre, not
			// its far edge.
			var lastRewardWidth = widthMap.GetWidthByType(levels[levels.Length - 1].LevelType);
			location = locationValue - lastRewardWidth / 2f;

			return levels;
		}

		private static LevelMapItemViewModelBase BuildModelAndUpdateLocation(LevelMapLevelModelBase model, LevelMapScrollItemsWidthHolder widthMap, int level, ref float location)
		{
			var width = widthMap.GetWidthByType(model.Type);
			// The first level is centred exactly on the start location. Each later level first
			// advances by half its own width, after the previous one added half of its width, so
			// centres are spaced by the sum of the two half-widths.
			location += level > 1 ? width / 2f : 0;
			// The centre is truncated to int for the item view model, while the running location
			// keeps its fraction.
			var itemViewModel = CreateViewModel(model, (int)location);
			location += width / 2f;
			return itemViewModel;
		}

		private static LevelMapItemViewModelBase CreateViewModel(LevelMapLevelModelBase model, int location)
		{
			if (model is LevelMapLevelMilestoneModel milestoneModel)
			{
				return new LevelMapMilestoneItemViewModel(milestoneModel.Level, milestoneModel.RewardType, milestoneModel.Status, location);
			}

			return new LevelMapLevelItemViewModel(model.Level, model.Status, location);
		}

		private static void SetAdditionalData(LevelMapItemViewModelBase levelViewModel)
		{
			// Only milestones whose status is exactly "active" are flagged as awaiting activation.
			if (levelViewModel is LevelMapMilestoneItemViewModel milestoneViewModel && levelViewModel.Status == "active")
			{
				milestoneViewModel.AwaitsActivation = true;
			}
		}

		/// <summary>
		/// Returns 0 when there is no active milestone, when it has no rewards, or when its first
		/// reward is not a coins reward.
		/// </summary>
		private static double TryGetActiveCoinsAmount(LevelMapLevelMilestoneWithRewardModel activeMilestone)
		{
			if (activeMilestone != null)
			{
				var firstReward = activeMilestone.Rewards.FirstOrDefault();
				if (firstReward?.SkuDataModel is LevelMapCoinsSkuDataModel coins)
				{
					return coins.Amount;
				}
			}

			return 0;
		}
    }
}
