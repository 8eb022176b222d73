/*
 * Base class for wall text rows. It fills in the message text and time, sizes the row and its
 * bubble, and hosts a context menu on the bubble. A long tap raises the row's draw order and
 * raises OnItemLongTap, whose listener can then pass a menu to AddContextMenu. While a menu is
 * shown, a vertical drag of 10 pixels or more removes it. SetData, Dispose and outside calls to
 * RemoveContextMenu remove it too and restore the saved draw order.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Glyph;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model;
using XLog;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallTextItemPresenterBase<TPresenterView, TTextWallMessageModel> : PresenterBase<TPresenterView>
		, IDataView<TTextWallMessageModel>
		, IScrollItem
		, IWallContextMenuContainer
		where TPresenterView : class, IWallTextItem
		where TTextWallMessageModel : TextWallMessageModel
	{
		/// <summary>
		/// Added to the draw order on each long tap; RemoveContextMenu puts back the value saved at
		/// construction.
		/// </summary>
		private const int DrawOrderShift = 100;

		private const int ContextMenuMoveMaxDeltaYpx = 10;

		protected readonly int AreaWidth;

		private readonly WallSettings _wallSettings;

		private readonly int _defaultDrawOrder;

		private Monosyne.Scene.V3.AbstractNode _contextMenuView;

		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallTextItemPresenterBase<TPresenterView, TTextWallMessageModel>));

		public event Action<IWallContextMenuContainer> OnItemLongTap = delegate
		{
		};

		public event Action ContextMenuRemovedFromScene = delegate
		{
		};

		public WallTextItemPresenterBase(PresenterParameters parameters, int areaWidth, WallSettings wallSettings) : base(parameters)
		{
			AreaWidth = areaWidth;
			_wallSettings = wallSettings;

			// Saved once, so every removal of the menu returns the row to this draw order, however
			// many long taps raised it.
			_defaultDrawOrder = View.DrawOrder;
			View.SetSetMarkup(MarkUpCollection.DefaultMarkup[1]);

			View.BubbleWidget.TouchEvent += (widget, evnt) =>
				evnt.FilterEvent<LongTouchEvent>(() => OnLongTap(widget, evnt));
		}

		private void OnLongTap(AbstractNode node, AbstractPointerEvent e)
		{
			View.DrawOrder += DrawOrderShift;
			OnItemLongTap(this);
		}

		public virtual void SetData(TTextWallMessageModel model, int tag)
		{
			UpdateTextMessage(model.TextBody);
			UpdateDispatchedTime(model.TimestampMs);
			RefreshSize();
			// Each new model clears any menu left over from an earlier message when the row is
			// reused.
			RemoveContextMenu();
		}

		public void RemoveContextMenu()
		{
			View.BubbleWidget.TouchEvent -= OnTouchWhileMenu;
			View.DrawOrder = _defaultDrawOrder;
			if (_contextMenuView != null)
			{
				// The menu node is disposed as it is removed, and ContextMenuRemovedFromScene is
				// raised only when a menu was attached.
				View.BubbleWidget.RemoveChild(_contextMenuView, ComponentRemoveMode.Dipose);
				ContextMenuRemovedFromScene();
			}

			_contextMenuView = null;
		}

		public void AddContextMenu(AbstractNode menuView)
		{
			if (menuView == null)
			{
				Log.Error($"Can not add context menu to chat item, because {nameof(menuView)} == null");
				return;
			}

			_contextMenuView = menuView;
			var menuHolder = View.BubbleWidget;
			// Removing the handler before adding it keeps a single subscription when a menu is
			// added again with no removal in between.
			menuHolder.TouchEvent -= OnTouchWhileMenu;
			menuHolder.TouchEvent += OnTouchWhileMenu;
			UpdateContextMenuPosition(menuHolder);
			menuHolder.AddChild(_contextMenuView);
		}

		private void UpdateContextMenuPosition(WidgetNode menuHolder)
		{
			// Keeps the menu within the area. With AreaWidth 600, bubble X 400 and menu width 300,
			// the sum 700 exceeds 600, so the menu moves to 300; a 150-wide menu stays at 400.
			int menuWidth = _contextMenuView.BoundingRect.Width;
			int menuPosX = menuHolder.BoundingRect.X + menuWidth <= AreaWidth
				? menuHolder.BoundingRect.X
				: AreaWidth - menuWidth; 
			_contextMenuView.TransformModel.PositionX = menuPosX;
		}

		private void OnTouchWhileMenu(WidgetNode widget, AbstractTouchEvent touchEvent)
		{
			if (_contextMenuView == null)
			{
				Log.Error("Touch event should not be listened when no context menu, check subscriptions!");
				return;
			}

			touchEvent.FilterEvent<MoveEvent>(moveEvent =>
			{
				// Only vertical travel counts: a drag from Y 100 to Y 112 moves 12 pixels and
				// removes the menu, while a horizontal drag of any length keeps it.
				if (Math.Abs((moveEvent.Touch.Location - moveEvent.MoveTouch.Location).Y) >= ContextMenuMoveMaxDeltaYpx)
				{
					RemoveContextMenu();
				}
			});
		}

		protected virtual void RefreshSize()
		{
			var layout = View.LayoutElementInfo;
			// The preferred layout size gives the row height and the bubble width, while the row
			// itself always spans the full area width.
			var cellHeight = (int) layout.Height.PrefferedSize;
			View.ViewItemSize = new Monosyne.Size(AreaWidth, cellHeight);

			var bubbleWidth = (int) layout.Width.PrefferedSize;
			var bubbleRect = new Rectangle(
				GetBubbleXPosition(bubbleWidth),
				0,
				bubbleWidth,
				cellHeight);
			View.BubbleWidget.BoundingRect = bubbleRect;
			View.BubbleWidget.TouchableArea = bubbleRect;
		}

		/// <summary>
		/// Left-aligned by default; WallSentTextItemPresenter overrides this to align the bubble to
		/// the right.
		/// </summary>
		protected virtual int GetBubbleXPosition(int bubbleWidth)
		{
			return 0;
		}

		private void UpdateTextMessage(string text)
		{
			// Text longer than MaxMessageLength is cut: with a limit of 5, "abcdefgh" becomes
			// "abcde".
			View.MessageText = text.Length > _wallSettings.MaxMessageLength
				? text.Substring(0, _wallSettings.MaxMessageLength)
				: text;
		}

		private void UpdateDispatchedTime(long timestampMs)
		{
			var timeFormatterStrings =
				new TimeFormatter.TimeFormatterStrings(View.DispatchTimeTxtYesterdayText, View.DispatchTimeTxtDAgoText);
			View.MessageTime = TimeFormatter.FormatTimeOrDays(timestampMs, timeFormatterStrings);
		}

		public void Dispose()
		{
			// The menu is removed first, so its node is disposed and the bubble handler dropped
			// before the view is disposed.
			RemoveContextMenu();
			View.Dispose();
		}

		public IReadOnlyList<GameComponent> Views => View.Views;
		public Monosyne.Size ItemSize => View.ViewItemSize;
		public string MessageText => View.MessageText;
	}
}
