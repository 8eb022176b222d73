/*
 * Decides on each update which level items lie on the visible stretch of the curve, and keeps the
 * popup model's VisibleItems set in step with that. UpdateModel runs four steps in order. First it
 * finds the items whose scroll-adjusted location falls on a curve segment. Next it activates newly
 * found items and requests their containers and views from the repository. Then it removes items
 * that are no longer found. Last it places and rotates every visible item's container along the
 * curve. _activeItems is rebuilt on every call, while VisibleItems belongs to the popup model and
 * is changed in place.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ItemsProduction;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Util;

namespace BRITEVEX.LevelMap.MapPopup.Layout
{
	public class LevelMapItemsLayout
	{
		private readonly ILevelMapItemsRepository _itemsRepository;
		/// <summary>
		/// Items found on the curve in the latest pass; cleared at the start of each
		/// FindActiveItems.
		/// </summary>
		private readonly HashSet<LevelMapItemViewModelBase> _activeItems;
		/// <summary>
		/// Staging buffer so that visibleItems is not changed while Except is still enumerating it.
		/// </summary>
		private readonly Stack<LevelMapItemViewModelBase> _readyToRemove;

		public LevelMapItemsLayout(ILevelMapItemsRepository itemsRepository)
		{
			_itemsRepository = itemsRepository;
			_activeItems = new HashSet<LevelMapItemViewModelBase>();
			_readyToRemove = new Stack<LevelMapItemViewModelBase>();
		}

		public void UpdateModel(LevelMapPopupViewModel popupModel)
		{
			// The order is required: removal compares VisibleItems against _activeItems, so
			// finding must come first, and positions are set only after removal so that just the
			// surviving items are placed.
			FindActiveItems(popupModel.LevelsModels, popupModel.CurveModel, popupModel.ScrollOffset);
			InitializeNewActiveItems(popupModel.VisibleItems);
			RemoveDisappearedItems(popupModel.VisibleItems);
			UpdateStateOfVisibleItems(popupModel.VisibleItems, popupModel.CurveModel, popupModel.ScrollOffset);
		}

		private void FindActiveItems(LevelMapItemViewModelBase[] allItems, SegmentedBezierCurve curveModel, float offset)
		{
			_activeItems.Clear();

			// segmentId persists across items by ref, so each lookup receives the segment found
			// for the previous item.
			int segmentId = 0;

			foreach (var item in allItems)
			{
				float locationOnSlider = item.Location - offset;

				// Items at or behind the scroll offset are skipped. For example, location 5 with
				// offset 8 gives -3, which is skipped.
				if (locationOnSlider > 0)
				{
					if (curveModel.TryFindSegment(locationOnSlider, ref segmentId) == false)
					{
						// The first item that falls off the curve ends the scan, so allItems is
						// treated as ordered by location and every later item is left inactive.
						break;
					}

					item.CurveSegmentId = segmentId;
					_activeItems.Add(item);
				}
			}
		}

		private void InitializeNewActiveItems(HashSet<LevelMapItemViewModelBase> visibleItems)
		{
			// Only items whose lifetime is not yet activated are handled; items that are already
			// active keep their container and view.
			foreach (LevelMapItemViewModelBase item in _activeItems.Where(item => !item.IsLifetimeActivated))
			{
				item.Activate();
				item.AttachContainer(_itemsRepository.TakeContainer());
				visibleItems.Add(item);
				// The view is delivered through the item's AttachItemView callback, and the item's
				// LifetimeToken goes along with the request.
				_itemsRepository.RequestItemView(item.LevelType, item.AttachItemView, item.LifetimeToken);
			}
		}

		private void RemoveDisappearedItems(HashSet<LevelMapItemViewModelBase> visibleItems)
		{
			// Except is lazy over visibleItems, and removing from a HashSet during enumeration
			// would throw, so the items are staged first.
			foreach (LevelMapItemViewModelBase item in visibleItems.Except(_activeItems))
			{
				_readyToRemove.Push(item);
			}

			while (_readyToRemove.Count > 0)
			{
				RemoveItem(visibleItems, _readyToRemove.Pop());
			}
		}

		private void RemoveItem(HashSet<LevelMapItemViewModelBase> visibleItems, LevelMapItemViewModelBase itemModel)
		{
			visibleItems.Remove(itemModel);

			// The view goes back to the repository, keyed by LevelType, only if one was attached;
			// a request may still be pending. The container is not returned here: the scroll
			// presenter detaches it in its frame update.
			itemModel.Deactivate();

			ILevelMapItem itemView;

			if (itemModel.TryDetachItemView(out itemView))
			{
				_itemsRepository.GiveBack(itemModel.LevelType, itemView);
			}
		}

		private static void UpdateStateOfVisibleItems(HashSet<LevelMapItemViewModelBase> visibleItems, SegmentedBezierCurve curveModel, float offset)
		{
			foreach (LevelMapItemViewModelBase item in visibleItems)
			{
				float actualLocation = item.Location - offset;

				// CurveSegmentId is the segment recorded for this item by FindActiveItems.
				item.ItemContainer.Position = curveModel.CalculatePosition(item.CurveSegmentId, actualLocation);
				item.ItemContainer.Angle = curveModel.CalculateAngle(item.CurveSegmentId, actualLocation);
			}
		}
	}
}
