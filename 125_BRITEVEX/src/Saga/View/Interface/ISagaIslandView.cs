/*
 * Contract for the main island screen. It combines the presenter view, the fog content provider
 * and the island navigation view, so one object also serves fog setup and navigation. It exposes
 * holders for steps, tutorials, the jackpot, tooltips and the event island, along with the scroll
 * area and the size of the background holder. Its methods set up the background, scrolling, points
 * and streak indication, rewards and the info button. The cloud animations and HideStreakTooltip
 * return tasks.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Fog;
using BRITEVEX.Saga.View.Island;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaIslandView : IPresenterView, ISagaFogContentProvider, ISagaIslandNavigationView
    {
        event Action AutoScrollFinished;

        event Action IslandOpened;

        event Action StreakRewardIconClicked;

        event Action InfoClicked;

        ContainerNode StepsHolder { get; }

        ContainerNode TutorialHolder { get; }

        ContainerNode UITutorialHolder { get; }

        Size BackgroundHolderSize { get; }

        ContainerNode JackpotContainer { get; }

        ScrollAreaNode ScrollArea { get; }

        ContainerNode TooltipContainer { get; }

        ContainerNode EventIslandContainer { get; }

        void SetBackground(AbstractNode backgroundImage);

        /// <summary>
        /// Sets up the scroll area from a rectangle; the auto-scroll X limits are set separately
        /// through SetPositionsForAutoScroll.
        /// </summary>
        void InitScrollArea(Rectangle rect);

        /// <summary>
        /// Takes the smallest and largest X positions for auto scrolling, in that order.
        /// </summary>
        void SetPositionsForAutoScroll(float minimalX, float maximalX);

        void SetPointsAmount(int amount);

        /// <summary>
        /// Both customization methods take an image as a stream, one for the points indication and
        /// one for the streak points indication.
        /// </summary>
        void CustomizePointsIndication(Stream stream);

        void CustomizeStreakPointsIndication(Stream stream);

        /// <summary>
        /// Closes the popup with the SagaPopupResult that is reported on close.
        /// </summary>
        void ClosePopup(SagaPopupResult popupResult);

        void SetCloseButtonVisible(bool isCloseButtonVisible);

        void SetWorldButtonForIslandsFlow();

        Task OpenCloudsAnimation();

        Task CloseCloudsAnimation();

        void ClearView();

        void SwitchToOnlyIslandsPointsIndication();

        /// <summary>
        /// The points amount is an int but the total is a long, so totals beyond the int range are
        /// accepted.
        /// </summary>
        void SetOnlyIslandsPointsProgress(int pointsAmount, long totalPoints);

        void AddSagaPointsReward(SagaPointsRewardItemView rewardView);

        void ShowStreakNextRewardTooltip();

        void ShowStreakCompleteVMark();

        void ShowStreakPrizesTooltip();

        void ShowInfoButton();

        void HideInfoButton();

        Task HideStreakTooltip();
    }
}
