/*
 * Keeps the scroll area's containers in step with the popup model. The constructor builds the
 * curve from the view's four control points, creates a repository over the items factory and a
 * layout over that repository, and runs a first layout pass. Each scroll change stores the new
 * offset in the model and runs the layout again. On every frame, containers of items that left
 * VisibleItems are taken out of the area and returned to the repository, containers of newly
 * visible items are added, and every displayed item is asked to show its view. Touches are
 * forwarded to the displayed items.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper.FramePulse;
using BRITEVEX.LevelMap.MapPopup.ItemsProduction;
using BRITEVEX.LevelMap.MapPopup.Layout;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;
using SF.Common;

namespace BRITEVEX.LevelMap.MapPopup.Presenter
{
	public class LevelMapPopupItemsScrollPresenter : PresenterBase<ILevelMapPopupItemsScrollView>, ILevelMapPopupUpdateFrameListener
	{
		private readonly LevelMapItemsRepository _itemsRepository;
		private readonly LevelMapItemsLayout _itemsLayout;
		private readonly LevelMapPopupViewModel _popupViewModel;
		/// <summary>
		/// Items whose container is currently in the view's area; this set can differ from
		/// VisibleItems between a layout pass and the next frame.
		/// </summary>
		private readonly HashSet<LevelMapItemViewModelBase> _displayedItems;
		/// <summary>
		/// Staging stack for changing _displayedItems only after Except has finished enumerating
		/// it.
		/// </summary>
		private readonly Stack<LevelMapItemViewModelBase> _temp;

		public LevelMapPopupItemsScrollPresenter(PresenterParameters parameters, LevelMapPopupViewModel popupViewModel, LevelMapItemsFactory itemsFactory) : base(parameters)
		{
			_itemsRepository = new LevelMapItemsRepository(itemsFactory);
			_itemsLayout = new LevelMapItemsLayout(_itemsRepository);
			_popupViewModel = popupViewModel;
			_displayedItems = new HashSet<LevelMapItemViewModelBase>();
			_temp = new Stack<LevelMapItemViewModelBase>();

			// The curve has to be built before the first UpdateModel, which looks up segments on
			// it.
			_popupViewModel.CurveModel.RebuildSegments(View.P0, View.P1, View.P2, View.P3, 20);

			View.RegisterFrameUpdateListener(nameof(LevelMapPopupItemsScrollPresenter), this);
			View.ScrollChanged += OnScrollChanged;
			View.TouchAppeared += OnTouchAppeared;
			// Exceptions raised by the repository are forwarded to the model.
			_itemsRepository.Exception += _popupViewModel.ThrowException;
			_itemsLayout.UpdateModel(_popupViewModel);
		}

		private void OnTouchAppeared(Monosyne.Point point)
		{
			foreach (LevelMapItemViewModelBase model in _displayedItems)
			{
				model.HandleExternalTouch(point);
			}
		}

		private void OnScrollChanged()
		{
			// The offset is stored first because UpdateModel reads the model's ScrollOffset.
			_popupViewModel.UpdateScrollOffset(View.ScrollOffset);
			_itemsLayout.UpdateModel(_popupViewModel);
		}

		public void PopupUpdateFrame(int elapsedTime)
		{
			HashSet<LevelMapItemViewModelBase> activeItems = _popupViewModel.VisibleItems;

			foreach (LevelMapItemViewModelBase inactiveItem in _displayedItems.Except(activeItems))
			{
				// Containers are detached and returned here, not in the layout's RemoveItem.
				ILevelMapScrollContainer container = inactiveItem.DetachContainer();

				View.RemoveContainerFromArea(container);
				_itemsRepository.GiveBackContainer(container);
				_temp.Push(inactiveItem);
			}

			while (_temp.Count > 0)
			{
				_displayedItems.Remove(_temp.Pop());
			}

			foreach (LevelMapItemViewModelBase item in activeItems.Except(_displayedItems))
			{
				View.AddContainerToArea(item.ItemContainer);
				_temp.Push(item);
			}

			while (_temp.Count > 0)
			{
				LevelMapItemViewModelBase item = _temp.Pop();

				_displayedItems.Add(item);
			}

			foreach (LevelMapItemViewModelBase model in _displayedItems)
			{
				// Runs for every displayed item on every frame, passing the model's
				// IsAutoStatesEnabled.
				model.TryToDisplayItemView(_popupViewModel.IsAutoStatesEnabled);
			}
		}

		protected override void OnViewDispose()
		{
			View.ScrollChanged -= OnScrollChanged;
			View.TouchAppeared -= OnTouchAppeared;
			_itemsRepository.Exception -= _popupViewModel.ThrowException;
            
			// The injected popup view model is disposed here too, so it must not be used once this
			// view goes away.
			_popupViewModel.Dispose();
			_itemsRepository.Dispose();
			base.OnViewDispose();
		}
	}
}
