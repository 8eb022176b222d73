/*
 * Builds the data-view binding for the milestone trail, mapping TrailMilestoneViewData to
 * XHuntMilestoneItemContainer and TrailDotStepViewData to XHuntMilestoneStepItemView. Each mapping
 * gets a factory that creates the view through the UI factory and attaches the caller's optional
 * callbacks.
 */
using System;
using Monosyne;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.XHunt.Arena.View.Data;

namespace BRITEVEX.XHunt.Arena.View
{
    public class XHuntMilestonesBindingFactory : IMilestonesBindingFactory
    {
        private readonly SF.Common.View.IUIFactory _uiFactory;

        public XHuntMilestonesBindingFactory(SF.Common.View.IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// Each callback is optional. A null callback is skipped and not subscribed.
        /// </summary>
        public IDataViewBinding CreateBinding(Game game, int cacheCount, Action<XHuntMilestoneItemContainer>? onItemViewCreated = null, Action<XHuntMilestoneItemContainer>? onItemViewDestroying = null, Action<XHuntMilestoneItemContainer>? onItemCreated = null, Action<XHuntMilestoneStepItemView>? onStepCreated = null)
        {
            var binding = new DataViewBindingEx();
            binding.Bind<TrailMilestoneViewData,XHuntMilestoneItemContainer>();
            binding.RegisterViewFactory
                (
                    () =>
                    {
                        // onItemViewCreated is called right away with the new container, while the
                        // destroy and created callbacks are subscribed to the view's events to run
                        // later.
                        var view = _uiFactory.Create<XHuntMilestoneItemContainer>();
                        onItemViewCreated?.Invoke(view);
                        if(onItemViewDestroying != null)
                        {
                            view.OnDestroy += onItemViewDestroying;
                        }
                        if(onItemCreated != null)
                        {
                            view.Created += onItemCreated;
                        }
                        return view;
                    });

            // Steps get only the created callback, which fires each time the step view receives
            // data via SetData.
            binding.Bind<TrailDotStepViewData, XHuntMilestoneStepItemView>();
            binding.RegisterViewFactory
                 (
                     () =>
                     {
                         var view = _uiFactory.Create<XHuntMilestoneStepItemView>();
                         if(onStepCreated != null)
                         {
                             view.Created += onStepCreated;
                         }
                         return view;
                     });

            return binding;
        }
    }
}
