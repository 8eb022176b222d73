/*
 * Builds presenters for level-map scroll items. CreateScrollItem picks a scene-factory method by
 * level type, awaits the view that method produces, then wraps the view in a presenter made by the
 * presenter factory. CreateContainer passes straight through to the scenes factory.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Presenter.Items;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.ItemsProduction
{
	public class LevelMapItemsFactory
	{
		private readonly IPresenterFactory _presenterFactory;
		private readonly ILevelMapPopupScenesFactory _scenesFactory;
		
		public LevelMapItemsFactory(IPresenterFactory presenterFactory, ILevelMapPopupScenesFactory scenesFactory)
		{
			_presenterFactory = presenterFactory;
			_scenesFactory = scenesFactory;
		}

		public Task<ILevelMapItem> CreateScrollItem(LevelMapLevelType itemType, CancellationToken token)
		{
			switch (itemType)
			{
				case LevelMapLevelType.Simple:
					return CreateItemGeneric<LevelMapLevelItemPresenter, ILevelMapLevelItemView>(_scenesFactory.CreateSimpleLevel, token);
				case LevelMapLevelType.Milestone:
					return CreateItemGeneric<LevelMapMilestoneItemPresenter, ILevelMapMilestoneItemView>(_scenesFactory.CreateMilestone, token);
				default:
                    // Only Simple and Milestone are handled. Because CreateScrollItem is not
                    // async, any other value throws ArgumentException at the call itself, not
                    // through a faulted task.
                    throw new ArgumentException($"No factory for {itemType}");
			}
		}

		public ILevelMapScrollContainer CreateContainer() => _scenesFactory.CreateContainer();

		private async Task<ILevelMapItem> CreateItemGeneric<TPresenter, TView>(Func<CancellationToken, Task<TView>> factory, CancellationToken token)
			where TPresenter : class, ILevelMapItem
			where TView : class, IPresenterView
		{
			TView view = await factory(token);

			// If cancellation was requested while the view was loading, the result is null and no
			// presenter is made, so callers must handle a null item.
			if (token.IsCancellationRequested)
			{
				return null;
			}
			
			// The cast rests on the constraint that TPresenter implements ILevelMapItem.
			return (ILevelMapItem)_presenterFactory.Create<TPresenter, TView>(view);
		}
	}
}
