/*
 * Drives the ball sockets on the board. It tints a socket in the current ball's colour, forwards
 * the player's socket clicks while input is enabled, and plays the drop animation. SetSocketColor
 * records the ball type and socket index that HandleAnimationEnded later uses to hide that socket,
 * so it must run before DropBall. When the drop animation ends, the socket is hidden, the view
 * zooms in on the field and SocketAnimationEnded is raised.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoGameSocketsPresenter : PresenterBase<IPachinkoGameSocketView>
    {
        public event Action<int> SocketSelected = (a) => { };
        public event Action SocketAnimationEnded = () => { };

        /// <summary>
        /// Show and hide actions per ball colour; only Red and Green are mapped, and any other type
        /// throws on lookup.
        /// </summary>
        private readonly Dictionary<BallType, Action<int>> _ballTypeShowAction;
        private readonly Dictionary<BallType, Action<int>> _ballTypeHideAction;

        private BallType _ballType;
        private int _socketIndex;

        public PachinkoGameSocketsPresenter(PresenterParameters parameters) : base(parameters)
        {
            _ballTypeShowAction = new Dictionary<BallType, Action<int>>
            {
                { BallType.Red, View.SocketShowRed },
                { BallType.Green, View.SocketShowGreen }
            };

            _ballTypeHideAction = new Dictionary<BallType, Action<int>>
            {
                { BallType.Red, View.SocketHideRed },
                { BallType.Green, View.SocketHideGreen }
            };
        }

        private void RaiseSocketSelected(int socketIndex)
        {
            SocketSelected.Invoke(socketIndex);
        }

        public void EnableSockets()
        {
            // Unsubscribing first keeps repeated EnableSockets calls from attaching the handler
            // twice, so one click raises SocketSelected once.
            View.SocketClicked -= RaiseSocketSelected;
            View.SocketClicked += RaiseSocketSelected;
            View.ShowClickToDrop();
        }

        public void DisableSockets(int socketIndex)
        {
            // Removing the handler stops click forwarding; the index lets the view hide the prompt
            // at the chosen socket.
            View.SocketClicked -= RaiseSocketSelected;
            View.HideClickToDrop(socketIndex);
        }

        public void SetSocketColor(BallType ballType, int startIndex)
        {
            _ballType = ballType;
            _ballTypeShowAction[_ballType].Invoke(startIndex);
            // HandleAnimationEnded hides the socket at this stored index, not at the index later
            // passed to DropBall.
            _socketIndex = startIndex;
        }

        public void DropBall(BallType ballType, int socketIndex)
        {
            // Removing the handler before adding it means a repeated DropBall still leaves only
            // one subscription.
            View.SocketAnimationEnded -= HandleAnimationEnded;
            View.SocketStartDrop(socketIndex);
            View.SocketAnimationEnded += HandleAnimationEnded;
        }
        
        public void DropJackpotBall(int socketIndex)
        {
            View.StartJackpotSocketAnimation(socketIndex);
        }

        private void HandleAnimationEnded()
        {
            // One-shot handler: it detaches itself on the first end event, so each DropBall yields
            // one hide, one zoom and one notification.
            View.SocketAnimationEnded -= HandleAnimationEnded;
            _ballTypeHideAction[_ballType].Invoke(_socketIndex);
            View.ZoomInOnField();
            SocketAnimationEnded.Invoke();
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            View.SocketClicked -= RaiseSocketSelected;
            View.SocketAnimationEnded -= HandleAnimationEnded;
        }
    }
}
