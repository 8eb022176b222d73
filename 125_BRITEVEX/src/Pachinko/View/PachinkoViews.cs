/*
 * Bundles the Pachinko game popup, the ball and the presenters into one object, so that other code
 * can reach every piece of the game screen through a single reference. Each field is set once in
 * the constructor and stays read-only after that. The popup is stored twice: once as a popup and
 * once as the game view, so callers can use whichever role they need.
 */
using Monosyne;
using SF.Common.UI;
using BRITEVEX.Pachinko.Popup;
using BRITEVEX.Pachinko.Simulation;
using BRITEVEX.Pachinko.View.Presenter;

namespace BRITEVEX.Pachinko.View
{
    public class PachinkoViews
    {
        public readonly PachinkoGameSocketsPresenter SocketsPresenter;
        public readonly PachinkoGameRewardPresenter RewardPresenter;
        public readonly PachinkoPinsPresenter PinPresenter;
        public readonly PachinkoRewardPinsPresenter RewardPinsPresenter;
        public readonly IPachinkoBallIndicationPresenter BallsIndicationPresenter;
        public readonly PachinkoGameBucketsPresenter BucketsPresenter;
        public readonly IPachinkoGameTutorialPresenter TutorialPresenter;
        /// <summary>
        /// Kept as a separate array from the single-presenter fields above, so nothing here ties
        /// its contents to those fields.
        /// </summary>
        public readonly IPachinkoGamePresenter[] Presenters;
        public readonly PopupV3<Unit> Popup;
        public readonly IPachinkoGameView GameView;
        public readonly IPachinkoBall Ball;
        public readonly PachinkoHeatTutorialPopup HeatTutorialPopup;

        public PachinkoViews( PachinkoGamePopup popup,
            IPachinkoBall ball,
            PachinkoGameSocketsPresenter socketsPresenter,
            PachinkoGameRewardPresenter rewardPresenter,
            PachinkoPinsPresenter pinPresenter,
            PachinkoRewardPinsPresenter rewardPinsPresenter,
            IPachinkoBallIndicationPresenter ballsIndicationPresenter,
            PachinkoGameBucketsPresenter bucketsPresenter,
            IPachinkoGameTutorialPresenter tutorialPresenter,
            IPachinkoGamePresenter[] presenters, PachinkoHeatTutorialPopup heatTutorialPopup)
        {
            // The same popup object fills both Popup and GameView, so PachinkoGamePopup has to be
            // usable as a PopupV3<Unit> and as an IPachinkoGameView for these two assignments to
            // compile.
            Popup = popup;
            GameView = popup;
            Ball = ball;
            SocketsPresenter = socketsPresenter;
            RewardPresenter = rewardPresenter;
            PinPresenter = pinPresenter;
            RewardPinsPresenter = rewardPinsPresenter;
            BallsIndicationPresenter = ballsIndicationPresenter;
            BucketsPresenter = bucketsPresenter;
            TutorialPresenter = tutorialPresenter;
            Presenters = presenters;
            HeatTutorialPopup = heatTutorialPopup;
        }
    }
}
