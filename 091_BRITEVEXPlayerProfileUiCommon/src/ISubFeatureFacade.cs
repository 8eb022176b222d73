/*
 * Contract for one player profile sub-feature. It names the sub-feature's feature type, segment,
 * page type and display name, and supplies its navigation view model. It creates a page controller
 * for a view context and canvas, hooks view setup into home and navigation bindings, and turns raw
 * source DTOs into its short model.
 */
using System;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Model.Dto;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.Segmentation.API;
using System.Collections.Generic;

namespace BRITEVEX.PlayerProfile.UiCommon
{
    public interface ISubFeatureFacade
    {
        PlayerProfileFeatureType Type { get; }
        GameFeatureString FeatureSegment { get; }
        PlayerProfilePageType PageType { get; }
        string SubFeatureName { get; }

        NavigationViewModel GetNavigationViewModel();
        SubFeaturePageControllerBase CreatePageController(IViewContext viewContext, ContainerNode canvas);
        /// <summary>
        /// setupViewAction receives the bound view as IProfileItemWithPageView, which exposes its
        /// ChangePageButtonClicked event.
        /// </summary>
        void RegisterHomeItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction);
        void RegisterNavigationViewItemBinding(DataViewBindingEx binding, Action<IProfileItemWithPageView> setupViewAction);
        PlayerProfileFeatureShortModelBase Build(List<PlayerProfileDetailsDataSourceDto> data);
    }
}
