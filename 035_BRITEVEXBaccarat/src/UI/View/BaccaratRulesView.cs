/*
 * Rules screen whose pages are switched by state-machine events. The page count is the number of
 * state-machine children of the pages widget. The next and back buttons and left and right swipes
 * cycle through the pages with wraparound. The close button raises OnCloseInfoRequested once,
 * while Close awaits the hide event on the rule node. The constructor uses the node fields without
 * calling InitializeComponents, so it relies on them being filled before its body runs.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using System.Threading.Tasks;
using Monosyne;
using System;
using Core;
using Monosyne.Ext;
using Monosyne.Input;
using Monosyne.Events;
using ContentSystem.Scenes;

namespace BRITEVEX.Baccarat.UI.View
{
	[SceneResource("BaccaratModule/BaccaratService_491/rule.object", SF.Common.UI.ScreenConstructor.QueenSlots, SceneVersion.V3)]
	[SceneResourcePathPattern("BaccaratModule/BaccaratService_{0}/rule.object")]
	public class BaccaratRulesView : UIControlV3
	{
		/// <summary>
		/// Starts as a no-op, so raising it with no subscribers does not throw.
		/// </summary>
		public event Action OnCloseInfoRequested = Functions.Nothing;

		private readonly int _pageCount;
		private int _currentPage = 0;

		public ControlNode _rule;
		public WidgetNode _pages;
		public ButtonNode _back;
		public ButtonNode _next;
		public ButtonNode _close_button;

		public BaccaratRulesView(ContainerNode rootNode, IHierarchicContentManager contentManager)
			: base(rootNode, contentManager)
		{
			// One page per state-machine child; with five children, pages 0 to 4 can be reached.
			_pageCount = _pages.StateMachine.Children.Count;

			_close_button.Clicked += OnCloseClicked;
			_pages.TouchEvent += OnTouchEvent;
			_next.Clicked += ShowNextPage;
			// The back handler goes on a button named back found by BfSearch under _back, not on
			// _back itself.
			_back.BfSearch<ButtonNode>("back").Clicked += ShowPreviousPage;

			Rule_Show();
		}

		public Task Close()
		{
			return _rule.PostStateMachineEventAsync("hide");
		}

		private void OnTouchEvent(WidgetNode widget, AbstractTouchEvent e)
		{
			// A left swipe goes forward and a right swipe goes back; other touch events change no
			// page.
			if (e is SwipeEvent swipeEvent)
			{
				if (swipeEvent.Direction == SwipeDirection.Left)
				{
					ShowNextPage();
				}

				if (swipeEvent.Direction == SwipeDirection.Right)
				{
					ShowPreviousPage();
				}
			}

			e.Accept();
		}

		private void ShowNextPage()
		{
			// Wraps from the last page to the first: with 5 pages, page 4 moves to page 0.
			var newPage = _currentPage == _pageCount - 1 ? 0 : _currentPage + 1;
			SetCurrentPage(newPage);
		}

		private void ShowPreviousPage()
		{
			// Wraps from the first page to the last: with 5 pages, page 0 moves to page 4.
			var newPage = _currentPage == 0 ? _pageCount - 1 : _currentPage - 1;
			SetCurrentPage(newPage);
		}

		private void OnCloseClicked()
		{
			// Unsubscribes first, so a second click cannot raise the close request again.
			_close_button.Clicked -= OnCloseClicked;
			OnCloseInfoRequested();
		}

		private void SetCurrentPage(int page)
		{
			_currentPage = page;
			// The event name is built from the index, giving the same page_N events that the
			// helpers below post.
			_pages.PostStateMachineEvent($"page_{page}");
		}

		public void Rule_Default()
		{
			_rule.PostStateMachineEvent("default");
		}

		public void Rule_Show()
		{
			_rule.PostStateMachineEvent("show");
		}

		public void Rule_Hide()
		{
			_rule.PostStateMachineEvent("hide");
		}

		public void Pages_Page0()
		{
			_pages.PostStateMachineEvent("page_0");
		}

		public void Pages_Page1()
		{
			_pages.PostStateMachineEvent("page_1");
		}

		public void Pages_Page2()
		{
			_pages.PostStateMachineEvent("page_2");
		}

		public void Pages_Page3()
		{
			_pages.PostStateMachineEvent("page_3");
		}

		public void Pages_Page4()
		{
			_pages.PostStateMachineEvent("page_4");
		}

		public void Back_Up()
		{
			_back.PostStateMachineEvent("up");
		}

		public void Back_Dis()
		{
			_back.PostStateMachineEvent("dis");
		}

		public void Next_Up()
		{
			_next.PostStateMachineEvent("up");
		}

		public void Next_Dis()
		{
			_next.PostStateMachineEvent("dis");
		}

		public void Close_button_Up()
		{
			_close_button.PostStateMachineEvent("up");
		}

		public void Close_button_Dis()
		{
			_close_button.PostStateMachineEvent("dis");
		}

		protected override void InitializeComponents()
		{
			// Every other node is looked up under rule, so rule has to be found first.
			_rule = _sceneObject.FindById<ControlNode>("rule");
			_pages = _rule.FindById<WidgetNode>("pages");
			_back = _rule.FindById<ButtonNode>("back");
			_next = _rule.FindById<ButtonNode>("next");
			_close_button = _rule.FindById<ButtonNode>("close_button");

			base.InitializeComponents();
		}
	}
}
