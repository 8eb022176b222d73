/*
 * Drops one ball per player tap until no undropped ball is left. OfferNextBall picks the first
 * undropped ball in the game model, subscribes DropBall to the socket presenter and enables the
 * sockets. A tap unsubscribes DropBall, fetches the drop from the service and the path from the
 * get-path command, updates the storage and starts a path player. The path player's pin-collision
 * and end events drive the views; the end event then calls OfferNextBall again. SetupPachinkoData
 * must run before Start, because OnStart reads both fields it sets; OnStop unhooks the socket
 * handler and disposes any running path player.
 */
using System.Linq;
using Monosyne;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Simulation;
using BRITEVEX.Pachinko.Simulation.Model;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Controller
{
    /// <summary>
    /// Drops the round's balls one by one (written from its caller, PachinkoGameController, and its sibling
    /// PachinkoJackpotPlayerController): the sockets are offered; the socket the player taps is sent to the server,
    /// whose answer names the ball's bucket and pin hits; the ball then runs down a recorded path to that bucket, lighting
    /// the pins it hits, and the round's reward is updated. Completes when no ball is left; cancels when the server or
    /// the path fails.
    /// </summary>
    public class PachinkoBallDropsController : ControllerWithResultBase<Unit>
    {
        private readonly PachinkoService _pachinkoService;
        private readonly PachinkoPathPlayer.Factory _pathPlayerFactory;
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Both are null until SetupPachinkoData assigns them.
        /// </summary>
        private PachinkoViews _pachinkoViews;
        private PachinkoDataStorage _dataStorage;
        /// <summary>
        /// The path player of the ball in flight; it is null between drops and after
        /// StopPathPlayer.
        /// </summary>
        private PachinkoPathPlayer _pathPlayer;

        public PachinkoBallDropsController(PachinkoService pachinkoService, PachinkoPathPlayer.Factory pathPlayerFactory,
            ICommandFactory commandFactory)
        {
            _pachinkoService = pachinkoService;
            _pathPlayerFactory = pathPlayerFactory;
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Call this before the controller starts, since OfferNextBall dereferences both values at
        /// once.
        /// </summary>
        public void SetupPachinkoData(PachinkoViews pachinkoViews, PachinkoDataStorage dataStorage)
        {
            _pachinkoViews = pachinkoViews;
            _dataStorage = dataStorage;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            OfferNextBall();
        }

        private void OfferNextBall()
        {
            // A ball is still to drop while its Dropped flag is false; when no such ball is left,
            // the controller completes and the sockets stay disabled.
            var nextBall = _dataStorage.GameModel.Balls.FirstOrDefault(b => !b.Dropped);
            if (nextBall == null)
            {
                Complete(Unit.Nothing);
                return;
            }

            // DropBall is subscribed once per offer and unsubscribes itself first, so each offer
            // yields one drop.
            _pachinkoViews.SocketsPresenter.SocketSelected += DropBall;
            _pachinkoViews.SocketsPresenter.EnableSockets();
        }

        private async void DropBall(int socketIndex)
        {
            // Unhooking before the awaits means further taps are ignored until the next
            // OfferNextBall subscribes DropBall again.
            _pachinkoViews.SocketsPresenter.SocketSelected -= DropBall;
            _pachinkoViews.SocketsPresenter.DisableSockets(socketIndex);

            var dropModel = await _pachinkoService.GetDropBallConfig(socketIndex, _dataStorage.BoardId);
            // The controller may have stopped during the await, so the views are left untouched if
            // it is no longer alive.
            if (!IsControllerAlive)
                return;
            // An empty drop model means the service failed; the whole controller is cancelled
            // rather than offering the sockets again.
            if (dropModel == PachinkoDropBallModel.Empty)
            {
                Cancel();
                return;
            }

            var path = await _commandFactory.Get<PachinkoGetPathCommand>().Execute(socketIndex, _dataStorage, dropModel.DroppedBall);
            if (!IsControllerAlive)
                return;
            // An empty path also cancels the controller, before any model or view has changed.
            if (path == PachinkoPath.Empty)
            {
                Cancel();
                return;
            }

            // The model is updated only once both the drop and its path are in hand, so a failure
            // above leaves the ball undropped.
            _dataStorage.UpdateGameModel(dropModel);
            _pachinkoViews.SocketsPresenter.SetSocketColor(dropModel.DroppedBall.Type, socketIndex);
            _pachinkoViews.SocketsPresenter.DropBall(dropModel.DroppedBall.Type, socketIndex);

            var ball = _pachinkoViews.Ball;
            _pachinkoViews.GameView.AddBall(ball.Node);
            ball.SetBallType(dropModel.DroppedBall.Type);
            _pathPlayer = _pathPlayerFactory(path, ball, _pachinkoViews.Popup.FramePulse);
            _pathPlayer.PinCollision += HandlePinCollision;
            // The lambda captures this drop's model, so the bucket lit at the end is the one the
            // server named for this ball.
            _pathPlayer.AnimationEnded += () => HandlePathPlaybackEnded(dropModel);
            _pathPlayer.Start();
        }

        private void HandlePinCollision(int pinId)
        {
            _pachinkoViews.PinPresenter.HighlightGreen(pinId);
            _pachinkoViews.RewardPinsPresenter.BallCollision(pinId);
        }

        private void HandlePathPlaybackEnded(PachinkoDropBallModel dropModel)
        {
            // Stopping first unhooks and disposes the finished player before OfferNextBall may
            // start the next drop.
            StopPathPlayer();
            _pachinkoViews.GameView.RemoveBall(_pachinkoViews.Ball.Node);
            _pachinkoViews.BucketsPresenter.LightBucketJackpotBall(dropModel.DroppedBall.BucketIndex, false);
            _pachinkoViews.RewardPresenter.UpdateRewardWithTween(_dataStorage.GameModel.TotalCoinsReward);
            _pachinkoViews.BallsIndicationPresenter.UpdateBallsState();
            // Each path end offers the next ball; the chain ends when OfferNextBall finds none and
            // completes.
            OfferNextBall();
        }

        private void StopPathPlayer()
        {
            // The null check lets both the path's end and OnStop call this, in either order.
            if (_pathPlayer == null)
                return;
            _pathPlayer.PinCollision -= HandlePinCollision;
            _pathPlayer.Dispose();
            _pathPlayer = null;
        }

        protected override void OnStop()
        {
            // Removing a handler that is not subscribed does nothing in C#, so this holds whether
            // or not the sockets were on offer.
            _pachinkoViews.SocketsPresenter.SocketSelected -= DropBall;
            StopPathPlayer();
        }

        protected override void OnDispose()
        {
        }
    }
}
