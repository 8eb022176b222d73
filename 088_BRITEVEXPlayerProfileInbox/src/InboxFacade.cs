/*
 * Plugs the inbox into the player profile as a sub-feature, reporting fixed identifiers (feature
 * type, segment, page type and the name "inbox") to the host. For the home screen and the
 * navigation tab, it pairs a model type with a view type and registers a factory that builds the
 * view through the UI factory. The caller's setup action runs on each new view before the view is
 * handed back. The inbox page controller is built through the controller factory from the supplied
 * view context and canvas.
 */
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Inbox.Controller;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.View;
using System;
using System.Collections.Generic;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using Monosyne.Scene.V3;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.PlayerProfile.Inbox
{
    public class InboxFacade : ISubFeatureFacade
    {
        private readonly IUIFactory _uiFactory;
        private readonly IControllerFactory _controllerFactory;

        public InboxFacade(IUIFactory uiFactory, IControllerFactory controllerFactory)
        {
            this._uiFactory = uiFactory;
            this._controllerFactory = controllerFactory;
        }

        public PlayerProfileFeatureType Type
        {
            get { return PlayerProfileFeatureType.Inbox; }
        }

        public GameFeatureString FeatureSegment
        {
            get { return GameFeatureString.Inbox; }
        }

        public PlayerProfilePageType PageType
        {
            get { return PlayerProfilePageType.Inbox; }
        }

        public string SubFeatureName
        {
            get { return "inbox"; }
        }

        /// <summary>
        /// A new instance is returned on each call, so no selection state is shared between
        /// callers.
        /// </summary>
        public NavigationViewModel GetNavigationViewModel()
        {
            return new InboxNavigationViewModel();
        }
        
        public SubFeaturePageControllerBase CreatePageController(IViewContext viewContext, ContainerNode canvas)
        {
            // The builder receives the view context and canvas before Build, so the controller is
            // created with both attached.
            return _controllerFactory.CreateEx<InboxPageController>().WithContext(viewContext).WithCanvas(canvas).Build();
        }
        
        public void RegisterHomeItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction)
        {
            binding.Bind<InboxShortModel, InboxItemScrollView>();
            // The factory runs each time the binding needs a view; setupViewAction runs before the
            // view is returned, so whatever it wires up is in place before the view is shown.
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<InboxItemScrollView>();
                setupViewAction(view);
                return view;
            });
        }
        
        public void RegisterNavigationViewItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction)
        {
            binding.Bind<InboxNavigationViewModel, InboxNavigationView>();
            // Same pattern as the home item, but it creates the navigation tab view bound to
            // InboxNavigationViewModel.
            binding.RegisterViewFactory(() =>
            {
                var view = _uiFactory.CreateAndInitialize<InboxNavigationView>();
                setupViewAction(view);
                return view;
            });
        }

        public PlayerProfileFeatureShortModelBase Build(List<PlayerProfileDetailsDataSourceDto> data)
        {
            return new InboxShortModel();
        }
    }
}
