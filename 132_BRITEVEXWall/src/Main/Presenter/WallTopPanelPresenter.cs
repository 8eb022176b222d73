/*
 * Runs the wall's top panel: the close and back buttons, the wall name, a header with the active
 * tab's name and counter, and a drop-down menu of tab presenters. The constructor lays the tabs
 * out in the menu, subscribes to their clicks and fills in the header. Each counter update sets
 * one tab, recomputes Chat as the sum of the other tabs and refreshes the header. Opening the menu
 * arms a touch hook whose Canceled event hides the menu. Choosing a new tab cancels the hook,
 * restyles every tab, refreshes the header and raises TabChanged.
 */
using System;
using System.Linq;
using System.Threading;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Base;
using BRITEVEX.Wall.Extensions;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model;
using XLog;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallTopPanelPresenter : PresenterBase<IWallTopPanelView>, IWallTabStatus
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WallTopPanelPresenter));

		private readonly WallTabPresenter[] _tabPresenterList;

		public event Action<WallCloseSource> CloseClicked = delegate
		{
		};

		/// <summary>
		/// Chat is active from the start, so the constructor styles the tabs and fills the header
		/// for Chat.
		/// </summary>
		public WallTab ActiveTab { get; private set; } = WallTab.Chat;

		public event Action TabChanged = delegate
		{
		};

		private readonly TouchHook _touchHook;

		private readonly CancellationToken _stopToken;

		public WallTopPanelPresenter(
			PresenterParameters parameters,
			WallTopPanelPresenterParameters additionalParameters,
			TouchHook.Factory touchHookFactory) : base(parameters)
		{
			_tabPresenterList = additionalParameters.TabPresenters;
			_stopToken = additionalParameters.StopToken;

			View.CloseClicked += OnCloseClicked;
			View.BackBtnClicked += OnBackClicked;
			View.DropDownButtonClicked += OnDropDownMenuButtonClicked;

			View.SetWallNameText(additionalParameters.WallName);

			_touchHook = touchHookFactory.Invoke(nameof(WallTopPanelPresenter), null);
			_touchHook.Canceled += OnTouchCanceled;
			InitTabs();
			UpdateMenuHeader();
		}

		public void OnActiveCounterUpdated(WallTab tab, int count)
		{
			UpdateCounterInTab(tab, count);
			// A count passed in for Chat is overwritten here, because Chat always holds the sum of
			// the other tabs.
			UpdateAllCounter();
			UpdateMenuHeader();
		}

		private void UpdateCounterInTab(WallTab tab, int count)
		{
			var tabByType = _tabPresenterList.FirstOrDefault(tabPresenter => tabPresenter.WallTab == tab);
			if (tabByType == null)
				return;
			tabByType.SetCounter(count);
		}

		/// <summary>
		/// With two non-Chat tabs at 3 and 2, the Chat counter becomes 5; with no other tabs it
		/// becomes 0.
		/// </summary>
		private void UpdateAllCounter()
		{
			int allCounter =
				_tabPresenterList
					.Where(tabPresenter => tabPresenter.WallTab != WallTab.Chat)
					.Select(presenter => presenter.Counter)
					.Sum();
			UpdateCounterInTab(WallTab.Chat, allCounter);
		}

		private void UpdateMenuHeader()
		{
			// A tab missing from the view's name map shows an empty header name instead of
			// failing.
			var isTabNamePresent = View.TabNames.TryGetValue(ActiveTab, out var activeTabName);
			View.SetTabNameText(isTabNamePresent ? activeTabName : string.Empty);

			var activeTabPresenter = _tabPresenterList.FirstOrDefault(tabPresenter => tabPresenter.WallTab == ActiveTab);
			// If no presenter matches the active tab, the header counter keeps its last value.
			if (activeTabPresenter == null)
				return;
			View.SetCounter(activeTabPresenter.Counter);
		}

		private void OnDropDownMenuButtonClicked()
		{
			// Once the stop token is canceled, the menu no longer opens and the hook is not armed.
			if (_stopToken.IsCancellationRequested)
			{
				Log.Error($"Method {nameof(OnDropDownMenuButtonClicked)} called, but {nameof(_stopToken)}.{nameof(_stopToken.IsCancellationRequested)}. return.");
				return;
			}

			_touchHook.Add();
			View.ShowDropDownMenu(_tabPresenterList.Length);
		}

		private void OnTouchCanceled()
		{
			View.HideDropDownMenu();
		}

		private void InitTabs()
		{
			for (int i = 0; i < _tabPresenterList.Length; i++)
			{
				var tabPresenter = _tabPresenterList[i];
				AbstractNode tabScene = tabPresenter.GetScene;
				View.DropDownMenuContainer.AddChild(tabScene);
				// Each tab is placed at its own height times its index: with 80-pixel tabs, the
				// third tab sits at Y 160.
				tabScene.TransformModel.PositionY = tabScene.BoundingRect.Height * i;
				UpdateTabStates(tabPresenter);
				tabPresenter.TabClicked += ActivateTab;

				_touchHook.AddIgnoredObjects(tabPresenter.GetHookIgnoredObject);
			}
		}

		private void ActivateTab(WallTab tab)
		{
			// Picking the tab that is already active returns early, so the hook is not canceled
			// and TabChanged is not raised.
			if (ActiveTab == tab)
				return;
			ActiveTab = tab;
			foreach (var tabPresenter in _tabPresenterList)
				UpdateTabStates(tabPresenter);
			_touchHook.Cancel();
			UpdateMenuHeader();
			TabChanged();
		}

		private void UpdateTabStates(WallTabPresenter tabPresenter)
		{
			if (tabPresenter.WallTab == ActiveTab)
				tabPresenter.ActiveTabState();
			else
				tabPresenter.InActiveTabState();
		}

		private void OnCloseClicked()
		{
			CloseClicked(WallCloseSource.Close);
			// The close source is reported before the popup closes.
			View.ClosePopup();
		}

		private void OnBackClicked()
		{
			CloseClicked(WallCloseSource.Back);
			View.ClosePopup();
		}

		protected override void OnViewDispose()
		{
			View.CloseClicked -= OnCloseClicked;
			View.BackBtnClicked -= OnBackClicked;
			View.DropDownButtonClicked -= OnDropDownMenuButtonClicked;

			if (_touchHook != null)
			{
				_touchHook.Canceled -= OnTouchCanceled;
				_touchHook.Dispose();
			}

			// The tab click subscriptions made in InitTabs are removed, so the tab presenters no
			// longer call back into this panel.
			for (int i = 0; i < _tabPresenterList.Length; i++)
				_tabPresenterList[i].TabClicked -= ActivateTab;

			base.OnViewDispose();
		}
	}
}
