/*
 * Contract for the main trophy panel view. It combines content-with-result, cancellation,
 * appearance animation, selector, reward, promo, timer and machine icon roles in one interface. It
 * raises panel, close, medals, show-items and PurpleExpired events and offers SubscribeForEvents
 * and UnsubscribeFromEvents. Data comes in through setters: SetPanelsView fills the panels from
 * view data, RefreshViews updates them, and SetSelectedTrophyInfo and SetDetailInfoTrophiesImage
 * fill the detail area. CloseView returns a task that can be awaited.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.View;
using BRITEVEX.Trophies.MainPanel.Model;
using BRITEVEX.Trophies.Promotions.View;
using BRITEVEX.Trophies.Reward;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.Trophies.MainPanel.View
{
    public interface ITrophiesMainPanelView:
        IContentViewWithResult<Unit, AbstractNode>,
        ICancellable,
        ITrophiesAppearanceView,
        ITrophiesSelectorView,
        ITrophiesRewardView,
        ITrophiesPromoView,
        ITimerView,
        ITrophiesMachineIconView
    {
        event Action<int> PanelClicked;
        event Action CloseClicked;
        event Action MedalsClicked;
        event Action ShowItems;
        event Action PurpleExpired;
        ITrophiesDescriptionView LockedDesc { get; }
        ITrophiesDescriptionView AvailableDesc { get; }
        ITrophiesDescriptionView CompletedDesc { get; }
        /// <summary>
        /// A concrete TrophiesPanelView list, the same type that ITrophiesAppearanceAnimator.Show
        /// takes.
        /// </summary>
        List<TrophiesPanelView> PanelViews { get; }
        
        void SubscribeForEvents();
        void UnsubscribeFromEvents();
        void SetPanelsView(IReadOnlyList<TrophiesPanelViewData> viewData, CancellationToken token);
        void SetMachineInfo(TrophiesStatus trophiesStatus, string machineProgress);
        /// <summary>
        /// The bool marks whether the node is dynamic, which parallels the two separate setters
        /// inherited from ITrophiesMachineIconView.
        /// </summary>
        void SetMachineIcon(AbstractNode icon, bool dynamic);
        void SetSelectedTrophyInfo(TrophiesPanelViewData viewData);
        void SetDetailInfoTrophiesImage(AbstractNode image);
        Task CloseView();
        void SetPurpleState(bool active);
        void RefreshViews(IReadOnlyList<TrophiesPanelViewData> viewData);
    }
}
