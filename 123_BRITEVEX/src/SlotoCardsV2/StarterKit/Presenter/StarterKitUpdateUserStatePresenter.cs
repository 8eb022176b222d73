/*
 * Draws the starter kit progress bar from the stored user state when the presenter initializes,
 * then completes at once. The bar shows current over max points, with the text "points/max". Every
 * milestone but the last gets a marker and a box, placed at its share of the max points. The last
 * milestone's small image is shown on its own.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.Model.Models;
using BRITEVEX.SlotoCardsV2.StarterKit.Storage;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
	internal class StarterKitUpdateUserStatePresenter : PresenterBase
	{
		private readonly IStarterKitUserStateStorage _stateStorage;
		private readonly IStarterKitDynamicAssetsStorage _assetsStorage;
		private readonly IStarterKitProgressBarView _view;
		private readonly IStarterKitConfig _config;

		public StarterKitUpdateUserStatePresenter(IStarterKitUserStateStorage stateStorage, 
										IStarterKitProgressBarView view, IStarterKitDynamicAssetsStorage assetsStorage,
										IStarterKitConfig config)
		{
			_stateStorage = stateStorage;
			_view = view;
			_assetsStorage = assetsStorage;
			_config = config;
		}

		protected override Task OnInitialize()
		{
			UpdateProgress();
			// Completes right after drawing, so the bar is drawn once and not updated later by
			// this presenter.
			Complete();
			return TaskUtils.CompletedTask;
		}

		protected override void OnDispose()
		{
		}
		
		private void UpdateProgress()
		{
			var model = _stateStorage.StarterKitUserState;
			SetUserProgress(model);
			SetMilestones(model);
		}

		private void SetUserProgress(StarterKitUserStateModel model)
		{
			_view.SetProgress(model.Points, model.MaxPoints);
			_view.SetProgressText($"{model.Points}/{model.MaxPoints}");
		}

		private void SetMilestones(StarterKitUserStateModel model)
		{
			// Stops one short because the last milestone is shown through SetLastMilestoneImage
			// instead of a marker and box.
			for (var i = 0; i < model.StarterKitMilestones.Length - 1; i++)
			{
				var milestoneModel = model.StarterKitMilestones[i];
				// Float division, so 250 of 1000 points sits at 0.25; a max of 0 gives infinity or
				// NaN.
				float pointsNormalized = (float)milestoneModel.PointsRequired / (float)model.MaxPoints;
				// Worked out again from points here instead of read from the model's IsAchieved
				// flag.
				bool isAchieved = milestoneModel.PointsRequired <= model.Points;
				string assetUrl = _assetsStorage.GetAssetUrl(milestoneModel.AssetId, _config.MilestoneImageSmallAssetName);
				_view.AddMilestone(pointsNormalized, milestoneModel.PointsRequired.ToString(), isAchieved);
				_view.AddMilestoneBox(pointsNormalized, assetUrl, milestoneModel.Id);
			}
			// Last throws when the milestone array is empty.
			var lastMilestone = model.StarterKitMilestones.Last();
			string lastMilestoneAssetUrl = _assetsStorage.GetAssetUrl(lastMilestone.AssetId, _config.MilestoneImageSmallAssetName);
			_view.SetLastMilestoneImage(lastMilestoneAssetUrl);
		}
	}
}
