/*
 * Shows a tooltip for a tile panel, giving its full and remaining tile counts, when the view asks
 * for one. The constructor subscribes to the view's request event and OnViewDispose unsubscribes.
 * SetInitTooltipData sets the counts and texts.
 */
using System.Collections.Generic;

using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.View.Tooltip;

namespace BRITEVEX.SilverLion.Presenter
{
	public class SilverLionTapGameTooltipPresenter : PresenterBase<ISilverLionTapGameTooltipView>
	{
		private const int JpTilesCount = 10;

		private const int SkuTilesCount = 4;

		private readonly SilverLionTapGameStateHolder _gameStateHolder;

		private Dictionary<int, string> _tooltipTexts;

		private Dictionary<int, int> _jpPanelRemainingTilesMap = new Dictionary<int, int>
		{
			{
				0,
				SkuTilesCount
			},
			{
				1,
				JpTilesCount
			},
			{
				2,
				SkuTilesCount
			}
		};

		public SilverLionTapGameTooltipPresenter(
			PresenterParameters parameters,
			SilverLionTapGameStateHolder gameStateHolder)
			: base(parameters)
		{
			_gameStateHolder = gameStateHolder;

			View.OnTooltipShowRequested += OnTooltipRequested;
		}

		public void SetInitTooltipData(
			Dictionary<int, int[]> initTiles,
			Dictionary<int, string> tooltipTexts)
		{
			// Resets to full panels, then subtracts each panel's opened tile count.
			_jpPanelRemainingTilesMap = new Dictionary<int, int>
			{
				{
					0,
					SkuTilesCount
				},
				{
					1,
					JpTilesCount
				},
				{
					2,
					SkuTilesCount
				}
			};

			foreach (var tile in initTiles)
			{
				_jpPanelRemainingTilesMap[tile.Key] -= tile.Value.Length;
			}

			_tooltipTexts = tooltipTexts;
		}

		private void OnTooltipRequested(int tooltipId)
		{
			if (_gameStateHolder.CurrentState == SilverLionTapGameState.HitToStart)
			{
				// Panel 1 holds 10 tiles; every other id is shown as having 4.
				int maxTilesCount = tooltipId == 1 ? JpTilesCount : SkuTilesCount;

				// Requests outside HitToStart are ignored. Before SetInitTooltipData runs, full
				// counts and null texts are passed, and ids other than 0–2 are not in the map.
				View.ShowTooltip(tooltipId, maxTilesCount, _jpPanelRemainingTilesMap[tooltipId], _tooltipTexts);
			}
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();

			View.OnTooltipShowRequested -= OnTooltipRequested;
		}
	}
}
