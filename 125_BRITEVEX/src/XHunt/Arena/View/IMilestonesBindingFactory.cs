/*
 * Creates a data-view binding for milestone items from a game and a cache count; optional
 * callbacks, each defaulting to null, cover item view creation and destruction, item creation and
 * step view creation.
 */
using System;
using Monosyne;
using Monosyne.MVC;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IMilestonesBindingFactory
    {
        IDataViewBinding CreateBinding(Game game,
            int cacheCount,
            Action<XHuntMilestoneItemContainer> onItemViewCreated = null,
            Action<XHuntMilestoneItemContainer> onItemViewDestroying = null,
            Action<XHuntMilestoneItemContainer> onItemCreated = null,
            Action<XHuntMilestoneStepItemView> onStepCreated = null);
    }
}
