/*
 * Plugs the trophies into the player profile as one sub-feature, in the same shape as the stash
 * facade. It has fixed feature, segment and page identifiers and the name "trophies", a new
 * navigation model for the left panel, a page controller built with the view context and canvas,
 * and view factories for the home item and the navigation tab. The home item's model is produced
 * entirely by the injected short-model builder from the profile's detail data sources.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Trophies.Controller;
using BRITEVEX.PlayerProfile.Trophies.Model;
using BRITEVEX.PlayerProfile.Trophies.Model.Builder;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;
using BRITEVEX.PlayerProfile.Trophies.UI;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PlayerProfile.Trophies
{
    /// <summary>
    /// The trophies tab of the player profile (sub-feature "trophies"): its home item (the medal counts), its tab in
    /// the left panel and its page.
    /// </summary>
    public class TrophiesFacade : ISubFeatureFacade
    {
        private readonly IUIFactory _uiFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly ITrophiesShortModelBuilder _shortModelBuilder;

        public TrophiesFacade(IUIFactory uiFactory, IControllerFactory controllerFactory,
            ITrophiesShortModelBuilder shortModelBuilder)
        {
            _uiFactory = uiFactory;
            _controllerFactory = controllerFactory;
            _shortModelBuilder = shortModelBuilder;
        }

        public PlayerProfileFeatureType Type => PlayerProfileFeatureType.Trophies;

        public GameFeatureString FeatureSegment => GameFeatureString.Trophies;

        public PlayerProfilePageType PageType => PlayerProfilePageType.Trophies;

        public string SubFeatureName => "trophies";

        /// <summary>
        /// A new model on each call; its IsSelected is what TrophiesNavigationView reads to show
        /// the tab as selected.
        /// </summary>
        public NavigationViewModel GetNavigationViewModel() => new TrophiesNavigationViewModel();

        public SubFeaturePageControllerBase CreatePageController(IViewContext viewContext, ContainerNode canvas)
        {
            // The controller gets the profile's view context and the canvas node it draws in;
            // Build ends the chain.
            return _controllerFactory.CreateEx<TrophiesPageController>().WithContext(viewContext).WithCanvas(canvas).Build();
        }

        public void RegisterHomeItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction)
        {
            // The binding is keyed on TrophiesShortDataModel, so only data of that type is shown
            // with TrophiesHomeScrollView.
            binding.Bind<TrophiesShortDataModel, TrophiesHomeScrollView>();
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<TrophiesHomeScrollView>();
                // The setup action runs on each view the factory creates, before the binding gets
                // it. The view raises ChangePageButtonClicked with the trophies page when its
                // button is tapped.
                setupViewAction(view);
                return view;
            });
        }

        public void RegisterNavigationViewItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction)
        {
            binding.Bind<TrophiesNavigationViewModel, TrophiesNavigationView>();
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<TrophiesNavigationView>();
                // Same pattern as the home item: the setup action runs before the tab view is
                // returned.
                setupViewAction(view);
                return view;
            });
        }

        public PlayerProfileFeatureShortModelBase Build(List<PlayerProfileDetailsDataSourceDto> data)
        {
            // The builder's result is returned unchanged, unlike the stash facade, which wraps its
            // page model's items.
            return _shortModelBuilder.Build(data);
        }
    }
}
