/*
 * A popup holding a scrollable list of benefits. SetBenefitsData inserts separators through the
 * scroll builder and builds the table on the first call only. Every call replaces the table's data
 * model. Each item view the binding creates is tracked, given an index and subscribed; expanding
 * one row collapses every tracked row, and auto-focus scrolls when the expanded row's bottom falls
 * below the viewport.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.Navigation.V3;
using SF.Common.UI.Scroll;
using SF.Common.UI.V3.Scroll;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.View
{
	[SceneResource("PRAS/Benefits/scenePRASBenefits@.object", (ScreenConstructor) 2, (SceneVersion) 1)]
	public class PlayerProfileInnerCircleBenefitsView : PopupV3<Unit>, IPlayerProfileInnerCircleBenefitsView
	{
		/// <summary>
		/// Filled by the binding's create callback and cleared on dispose.
		/// </summary>
		private readonly List<PlayerProfileInnerCircleBenefitsScrollItemView> _scrollItems = new List<PlayerProfileInnerCircleBenefitsScrollItemView>();
		private readonly IPlayerProfileInnerCircleBenefitsScrollBuilder _scrollBuilder;
		private TableNode _tableNode;

		public ControlNode _scrollBar;
		public ButtonNode _closeBtn;
		public ControlNode _itemsPlaceholder;
		public ControlNode _scroll_bar_container;
		public ControlNode _scroll_bar_bg;
		public SpriteScrollBarNode _scroll_bar;

		public PlayerProfileInnerCircleBenefitsView(ContainerNode node, IPlayerProfileInnerCircleBenefitsScrollBuilder scrollBuilder, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			_scrollBuilder = scrollBuilder;
			HandleCloseButton(_closeBtn);
		}

		public void SetBenefitsData(List<PlayerProfile.InnerCircleBenefits.Model.PlayerProfileInnerCircleBenefitsModel> benefitsData)
		{
			// Counted before AddSeparators, so this is the number of benefit models only.
			var uiCount = benefitsData.Count;
			var prasModels = _scrollBuilder.AddSeparators(benefitsData);

			// The table and binding are made once; later calls reuse them and only swap the data
			// model, so the binding keeps the counts from the first call.
			if (_tableNode == null)
			{
				// Captured by the create callback and incremented per created view, so indices
				// follow creation order.
				var index = 0;

				var binding = _scrollBuilder.CreateBinding(uiCount, uiCount - 1, view =>
				{
					_scrollItems.Add(view);
					view.SetIndex(index++);
					view.ExpandClicked += OnExpandClicked;
					view.AutoFocused += OnAutoFocused;
				}, view =>
				{
					view.ExpandClicked -= OnExpandClicked;
					view.AutoFocused -= OnAutoFocused;
				});

				_tableNode = _scrollBuilder.Build(_itemsPlaceholder, binding);
				_tableNode.VerticalBar = _scroll_bar;
			}

			_tableNode.DataModel = new SimpleListModel<PlayerProfile.InnerCircleBenefits.Model.PlayerProfileInnerCircleBenefitsModelBase>(prasModels);
		}

		/// <summary>
		/// Runs before the clicked row expands and collapses every tracked row, including ones
		/// already expanded.
		/// </summary>
		private void OnExpandClicked()
		{
			foreach (var scrollItem in _scrollItems)
				scrollItem.ForceShrink();
		}

		private void OnAutoFocused(float itemPositionY, int itemHeight, int offset)
		{
			//we have to calculate it manually because we have node non-static content size

			var scrollAreaGlobalPositionY = _itemsPlaceholder.TransformModel.WorldTransform.Position.Y;
			// Returns early when the item's bottom (itemPositionY + itemHeight) is at or above the
			// viewport's bottom. With a viewport at Y 100 and height 500, the bottom is 600, and
			// an item at 450 with height 310 ends at 760, so scrolling goes ahead.
			var scrollAreaHeight = _tableNode.ViewportSize.Height;

			// do nothing if we want to autoscroll, but half of item is visible
			if (itemPositionY + itemHeight - (scrollAreaGlobalPositionY + scrollAreaHeight) <= 0) return;

			// The target offset is capped at the furthest scroll; for content height 1200 and
			// viewport 500 that is 700, so an offset of 300 scrolls to 300.
			var maxPosition = _tableNode.ContentSize.Height - scrollAreaHeight;
			var yPosition = offset > maxPosition ? maxPosition : offset;
			_tableNode.ScrollTo(new Vector2D(0, yPosition));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_scrollItems.Clear();

			base.Dispose(disposing);
		}

		protected override void OnBackButton()
		{
			// do nothing
		}

		public void CloseBtn_NoSoundHover()
		{
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover()
		{
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up()
		{
			_closeBtn.PostStateMachineEvent("up");
		}

		/// <summary>
		/// The scroll bar nodes are nested lookups under scrollBar and its container, so scrollBar
		/// must be found first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_scrollBar = _sceneObject.FindById<ControlNode>("scrollBar");
			_closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
			_itemsPlaceholder = _sceneObject.FindById<ControlNode>("itemsPlaceholder");
			_scroll_bar_container = _scrollBar.FindById<ControlNode>("scroll_bar_container");
			_scroll_bar_bg = _scroll_bar_container.FindById<ControlNode>("scroll_bar_bg");
			_scroll_bar = _scroll_bar_container.FindById<SpriteScrollBarNode>("scroll_bar");
			base.InitializeComponents();
		}
	}
}
