/*
 * Controls the arrows that move between saga islands. SetIslandNavigation stores the neighbour
 * previews and tooltip offset, creates and attaches the tooltip presenter on the first call only,
 * then sets the arrow visibility and states. UpdateNextIslandNavigation later refreshes just the
 * right arrow and the stored next island. Arrow moves from the view are re-raised as
 * OnMoveToIsland, while a tap on the right arrow toward an island that isn't unlocked shows the
 * tooltip instead. The view handlers subscribed in the constructor are removed in OnViewDispose.
 */
namespace BRITEVEX.Saga.View.Presenter
{
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using Monosyne;
	using Monosyne.Scene.V3;
	using SF.Common.UI;
	using BRITEVEX.Presenters.Presenter;
	using BRITEVEX.Saga.Enum;
	using BRITEVEX.Saga.Model;
	using BRITEVEX.Saga.View.Interface;
	using BRITEVEX.Saga.View.Island.Tooltip;

	public class SagaIslandNavigationPresenter : PresenterBase<ISagaIslandNavigationView>
	{
		private readonly IPresenterFactory _presenterFactory;
		/// <summary>
		/// Must hold NextIsland and PreviousIsland entries before any lookup below, since the
		/// indexer throws on a missing key.
		/// </summary>
		private Dictionary<SagaNavigationType, SagaIslandPreviewModel> _islandNeighbors = new Dictionary<SagaNavigationType, SagaIslandPreviewModel>();
		private SagaNavigationTooltipPresenter _navigationTooltip;
		private float _tooltipOffsetPositionX;

		public SagaIslandNavigationPresenter(PresenterParameters parameters, IPresenterFactory presenterFactory) : base(parameters)
		{
			_presenterFactory = presenterFactory;

			View.MoveToIsland += MoveToIsland;
			View.RightNavigationArrowClicked += OnRightNavigationArrowClicked;
		}

		/// <summary>
		/// Starts with a no-op handler so it can be raised with no subscribers.
		/// </summary>
		public event System.Action<SagaNavigationType> OnMoveToIsland = _ => { };

		private void MoveToIsland(SagaNavigationType stepDirection) { OnMoveToIsland(stepDirection); }

		public async Task<bool> SetIslandNavigation(Dictionary<SagaNavigationType, SagaIslandPreviewModel> neighbors, float tooltipOffsetPositionX,
			ContainerNode tooltipContainer, bool isEventIsland, CancellationToken stopToken)
		{
			_islandNeighbors = neighbors;
			_tooltipOffsetPositionX = tooltipOffsetPositionX;

			if (_navigationTooltip == null)
			{
				_navigationTooltip = await _presenterFactory.CreateWithViewAsync<SagaNavigationTooltipPresenter, SagaStepTooltipView>(stopToken);
				tooltipContainer.AddChild(_navigationTooltip.ViewContainer);

				// Cancellation is checked only after the tooltip is created and attached;
				// returning false tells the caller that the arrows were not configured. Because
				// the presenter field is now set, a later call skips creation.
				if (stopToken.IsCancellationRequested)
				{
					return false;
				}
			}

			var nextIsland = neighbors[SagaNavigationType.NextIsland];
			var prevIsland = neighbors[SagaNavigationType.PreviousIsland];

			// The left arrow shows only when a previous island exists. The second flag is false
			// for event islands.
			View.SetNavigationVisibility(prevIsland != SagaIslandPreviewModel.Empty, !isEventIsland);
			if (prevIsland != SagaIslandPreviewModel.Empty)
			{
				View.SetLeftNavigationButtonActive();
			}

			UpdateNextIslandNavigation(nextIsland);
			return true;
		}

		public void UpdateNextIslandNavigation(SagaIslandPreviewModel nextIsland)
		{
			// Written back so that later right-arrow taps read the latest next island.
			_islandNeighbors[SagaNavigationType.NextIsland] = nextIsland;

			if (nextIsland.Status == SagaIslandStatus.Unlocked)
			{
				View.SetRightNavigationButtonActive();
			}
			else
			{
				View.SetRightNavigationButtonDisabled();
			}
		}

		private void OnRightNavigationArrowClicked(Vector2D vector)
		{
			var nextNeighbor = _islandNeighbors[SagaNavigationType.NextIsland];

			if (nextNeighbor.Status != SagaIslandStatus.Unlocked)
			{
				// isEnd is true when a next island exists but is locked, and false when the next
				// entry is the Empty placeholder.
				var isEnd = nextNeighbor != SagaIslandPreviewModel.Empty;
				_navigationTooltip.SetDataAndShowTooltip(vector, _tooltipOffsetPositionX, isEnd);
			}
		}

		protected override void OnViewDispose()
		{
			View.MoveToIsland -= MoveToIsland;
			View.RightNavigationArrowClicked -= OnRightNavigationArrowClicked;
			base.OnViewDispose();
		}
	}
}
