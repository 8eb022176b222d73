/*
 * Plugs the stash into the player profile as one sub-feature. It reports the stash's feature,
 * segment and page identifiers and the name "stash", gives the left panel a new navigation model,
 * builds the page controller, and registers the views of its home item and navigation tab. The
 * home item's model comes from the same page model builder the stash page uses, cut down to its
 * item list. Each registered view factory creates its view through the UI factory and hands it to
 * the caller's setup action before returning it.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Stash.Controller;
using BRITEVEX.PlayerProfile.Stash.Model;
using BRITEVEX.PlayerProfile.Stash.Model.Builder;
using BRITEVEX.PlayerProfile.Stash.View;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PlayerProfile.Stash
{
    /// <summary>
    /// The stash tab of the player profile (sub-feature "stash"): its home item (the first items the player holds),
    /// its tab in the left panel and its page.
    /// </summary>
    public class StashFacade : ISubFeatureFacade
    {
        private readonly IUIFactory _uiFactory;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// The stash page's model builder; Build reuses its item list for the home item.
        /// </summary>
        private readonly IStashPageModelBuilder _modelBuilder;

        public StashFacade(IUIFactory uiFactory, IControllerFactory controllerFactory, IStashPageModelBuilder modelBuilder)
        {
            _uiFactory = uiFactory;
            _controllerFactory = controllerFactory;
            _modelBuilder = modelBuilder;
        }

        public PlayerProfileFeatureType Type => PlayerProfileFeatureType.Stash;

        public GameFeatureString FeatureSegment => GameFeatureString.Stash;

        public PlayerProfilePageType PageType => PlayerProfilePageType.Stash;

        public string SubFeatureName => "stash";

        public NavigationViewModel GetNavigationViewModel() => new StashNavigationViewModel();

        public SubFeaturePageControllerBase CreatePageController(IViewContext viewContext, ContainerNode canvas)
        {
            // The controller gets the profile's view context and the canvas node it draws in;
            // Build ends the chain and returns it.
            return _controllerFactory.CreateEx<StashPageController>().WithContext(viewContext).WithCanvas(canvas).Build();
        }

        public void RegisterHomeItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction)
        {
            // StashItemsShortModel is the type Build returns, so the home item binding picks
            // StashItemWithPageScrollView for that data.
            binding.Bind<StashItemsShortModel, StashItemWithPageScrollView>();
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<StashItemWithPageScrollView>();
                // The caller's setup runs before the view is returned, so whatever it attaches is
                // in place before the binding uses the view.
                setupViewAction(view);
                return view;
            });
        }

        public void RegisterNavigationViewItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction)
        {
            binding.Bind<StashNavigationViewModel, StashNavigationScrollWithPageView>();
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<StashNavigationScrollWithPageView>();
                setupViewAction(view);
                return view;
            });
        }

        public PlayerProfileFeatureShortModelBase Build(List<PlayerProfileDetailsDataSourceDto> data)
        {
            // Only the page model's items are kept. They are wrapped as the home item's model, in
            // the same order.
            return new StashItemsShortModel(_modelBuilder.Build(data).Items);
        }
    }
}
