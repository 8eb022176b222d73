/*
 * Builds a data-view binding that maps milestone view data to milestone layout views. Each layout
 * view comes from the UI factory and is passed through the optional creation and destruction
 * hooks.
 */
using System;
using Autofac;
using SF.Common.View;
using SF.Common.UI.ModelView;
using Monosyne.MVC;
using global::BRITEVEX.LevelRushRally.API.ViewContracts.Data;

namespace BRITEVEX.LevelRushRally.View.Arena
{
	public interface ILevelRushRallyMilestonesBindingFactory
	{
		IDataViewBinding CreateBinding (Monosyne.Game game, int cacheCount, Action<LevelRushRallyArenaMilestoneLayoutView> onItemViewCreated = null,
					Action<LevelRushRallyArenaMilestoneLayoutView> onItemViewDestroying = null);
	}

	public class LevelRushRallyMilestonesBindingFactory : ILevelRushRallyMilestonesBindingFactory
    {
	    private readonly IUIFactory _uiFactory;

		public LevelRushRallyMilestonesBindingFactory (IUIFactory uiFactory)
		{
			_uiFactory = uiFactory;
		}

		public IDataViewBinding CreateBinding (Monosyne.Game game, int cacheCount, Action<LevelRushRallyArenaMilestoneLayoutView> onItemViewCreated = null,
				Action<LevelRushRallyArenaMilestoneLayoutView> onItemViewDestroying = null)
		{
		    var binding = new DataViewBindingEx ();

			// This pairs each milestone data item with the layout view type the factory below
			// produces.
			binding.Bind<LevelRushRallyArenaMilestoneViewData, LevelRushRallyArenaMilestoneLayoutView>();

			binding.RegisterViewFactory<LevelRushRallyArenaMilestoneLayoutView> (() =>
			{
				var view = _uiFactory.Create<LevelRushRallyArenaMilestoneLayoutView>(true, null);

				// The creation hook runs once per new view, before the view is handed to the
				// binding.
				if (onItemViewCreated != null)
					onItemViewCreated (view);

			    // The destroying hook is subscribed to each view's OnDestroy event and is skipped
			    // when null.
			    if (onItemViewDestroying != null)
			        view.OnDestroy += onItemViewDestroying;
					
				return view;
			});

			return binding;
		}
	}
}
