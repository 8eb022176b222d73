/*
 * Plays extra intro animations for a board whose model has a diff. When the game view raises
 * StartSphereUpdate, it first updates the changed SKU pins, then all jackpot pins if extra jackpot
 * balls exist, then animates the changed buckets, and finally tells the view the intro is
 * finished. SetupPachinkoData must run before OnInitialize, which subscribes the handler;
 * OnDispose unsubscribes it. After each awaited stage the controller checks that it is still
 * alive, so a stopped controller does not go on to the next stage.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Controller
{
	public class PachinkoIntroController : ControllerBase
	{
		private PachinkoViews _pachinkoViews;
		private PachinkoDataStorage _dataStorage;

		public void SetupPachinkoData(PachinkoViews views, PachinkoDataStorage dataStorage)
		{
			_pachinkoViews = views;
			_dataStorage = dataStorage;
		}

		protected override void OnInitialize()
		{
			_pachinkoViews.GameView.StartSphereUpdate += ShowAdditionalIntroAnimation;
		}

		private async void ShowAdditionalIntroAnimation()
		{
			if (!_dataStorage.GameModel.HasDiff)
			{
				return;
			}

			var skuPins = GetSphereDiff(SpecialPinType.Sku);
			if (!skuPins.IsNullOrEmpty())
			{
				await _pachinkoViews.RewardPinsPresenter.UpdateRewardPins(skuPins, _dataStorage.GameModel.GameMode, true);
				// By integer arithmetic this pause is 2000/16 = 125, times 9 = 1125 ms.
				await Task.Delay(2000/16*9);
			}
			if (!IsControllerAlive)
			{
				return;
			}

			if (_dataStorage.GameModel.AdditionalJackpotBalls > 0)
			{
				// All jackpot pins are updated here, not only the changed ones.
				var jackpotModels = _dataStorage.GameModel.RewardPins.Where(p => p.Type == SpecialPinType.Jackpot)
					.ToArray();
				await _pachinkoViews.RewardPinsPresenter.UpdateRewardPins(jackpotModels, _dataStorage.GameModel.GameMode, true);
				await Task.Delay(4500);
			}
			if (!IsControllerAlive)
			{
				return;
			}

			await _pachinkoViews.BucketsPresenter.AnimateDiffBuckets(_dataStorage.GameModel);
			if (!IsControllerAlive)
			{
				return;
			}
			_pachinkoViews.GameView.FinishPachinkoIntro();
		}

		/// <summary>
		/// Returns the full reward pin models whose ids appear in the diff with the given type. No
		/// matching diff entries gives an empty array, which skips the SKU stage.
		/// </summary>
		private PachinkoRewardPinModel[] GetSphereDiff(SpecialPinType type)
		{
			var ids = _dataStorage.GameModel.PinsDiff.Where(p => p.Type == type)
				.Select(p => p.Id)
				.ToArray();
			return _dataStorage.GameModel.RewardPins.Where(rp => ids.Contains(rp.Id))
				.ToArray();
		}

		protected override void OnStart()
		{
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_pachinkoViews.GameView.StartSphereUpdate -= ShowAdditionalIntroAnimation;
		}
	}
}
