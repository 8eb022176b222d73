/*
 * Presents one tab entry in the wall's drop-down menu. It keeps the tab's type, name and unread
 * counter. It forwards a view click as TabClicked with its own tab, and switches the name between
 * active and inactive styling when told to.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.Main.UI;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallTabPresenter : PresenterBase<IWallTabItemView>
	{
		public WallTab WallTab { get; }
		public int Counter { get; private set; }

		private readonly string _tabName;

		public event Action<WallTab> TabClicked = delegate
		{
		};

		public WallTabPresenter(PresenterParameters parameters, Parameters additionalParameters) : base(parameters)
		{
			WallTab = additionalParameters.WallTab;
			_tabName = additionalParameters.TabName;

			View.TabClicked += () => TabClicked(WallTab);
		}

		public void ActiveTabState() => View.SetActiveTabName(_tabName);

		public void InActiveTabState() => View.SetTabInActiveName(_tabName);

		/// <summary>
		/// Counter is stored for every tab, but the Chat tab never shows its badge; the top panel
		/// still reads the Chat count through Counter.
		/// </summary>
		public void SetCounter(int count)
		{
			Counter = count;
			if (WallTab == WallTab.Chat)
				View.HideMessageCounter();
			else
				View.SetCounter(Counter);
		}

		public AbstractNode GetScene => View.GetScene;
		public WidgetNode GetHookIgnoredObject => View.GetHookIgnoredObject;

		public class Parameters
		{
			public WallTab WallTab { get; }
			public string TabName { get; }

			public Parameters(WallTab wallTab, string tabName)
			{
				WallTab = wallTab;
				TabName = tabName;
			}
		}
	}
}
