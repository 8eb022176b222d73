/*
 * Navigation view contract for islands. It raises an event to move to an island and an event when
 * the right arrow is clicked. It sets the visibility of the left and right arrows independently in
 * one call, and sets the active or disabled state of each button.
 */
using System;
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;

namespace BRITEVEX.Saga.View.Interface
{
    public interface ISagaIslandNavigationView : IPresenterView
    {
        event Action<SagaNavigationType> MoveToIsland;

        /// <summary>
        /// Unlike MoveToIsland, which carries a navigation type, this event passes a Vector2D to
        /// its handlers.
        /// </summary>
        event Action<Vector2D> RightNavigationArrowClicked;

        void SetNavigationVisibility(bool leftArrowVisible, bool rightArrowVisible);

        void SetLeftNavigationButtonActive();

        void SetRightNavigationButtonActive();

        void SetRightNavigationButtonDisabled();
    }
}
