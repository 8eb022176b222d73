/*
 * Runs the jackpot ball sequence on the Pachinko board once a jackpot result has been fetched.
 * OnStart requests the result, starts preloading paths, plays the win intro and waits for the
 * intro-finished event. StartJackpotBallDrops then computes a path for each jackpot ball and
 * launches it from a rotating socket. Each ball's path player runs on its own, so several balls
 * can be in flight at once. When a ball lands, its bucket is settled and the ball view goes back
 * to a reuse queue. Once every ball has been launched and every player has ended, the totals are
 * written into the game model and the controller completes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Builder;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using BRITEVEX.Pachinko.Simulation;
using BRITEVEX.Pachinko.Simulation.Model;
using BRITEVEX.Pachinko.View;

namespace BRITEVEX.Pachinko.Controller
{
    /// <summary>
    ///     Handles the Pachinko jackpot visual sequence: drops each jackpot ball
    ///     sequentially, animates it along its pre-computed path and updates reward
    ///     UI as pins/buckets are hit.
    /// </summary>
    public class PachinkoJackpotPlayerController : ControllerWithResultBase
    {
        private readonly PachinkoService _pachinkoService;
        private readonly PachinkoPathPlayer.Factory _pathPlayerFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IUIFactory _uiFactory;
        private readonly PachinkoJackpotPathsPreloader _jackpotPathsPreloader;

        private PachinkoViews _pachinkoViews;
        private PachinkoDataStorage _dataStorage;

        /// <summary>
        /// Starts as the model's balls already marked Dropped; each jackpot ball is appended when
        /// its animation ends.
        /// </summary>
        private List<PachinkoBallModel> _droppedBalls;
        private PachinkoJackpotResultModel _jackpotResultModel;

        /// <summary>
        /// Path players still animating; CheckJackpotEnded treats an empty list, once
        /// _allBallsStarted is set, as the end of the jackpot.
        /// </summary>
        private List<PachinkoPathPlayer> _activePathPlayers;
        /// <summary>
        /// Ball views returned after landing, reused by GetBall so that later balls need not create
        /// new views.
        /// </summary>
        private Queue<IPachinkoBall> _ballViewPool;

        /// <summary>
        /// Running coin total shown on the reward display, seeded from the model and increased per
        /// landed bucket.
        /// </summary>
        private double _coinReward;
        /// <summary>
        /// Set only after the drop loop finishes, so players ending mid-loop cannot complete the
        /// controller early.
        /// </summary>
        private bool _allBallsStarted;

        /// <summary>
        /// Milliseconds waited before each ball launch, counted on the popup's frame pulse.
        /// </summary>
        private const int BallDropDelay = 100;
        /// <summary>
        /// Number of drop sockets; ball indices cycle over 0..4 and the preloader is given the same
        /// count.
        /// </summary>
        private const int SocketCount = 5;

        public PachinkoJackpotPlayerController(PachinkoService pachinkoService,
            PachinkoPathPlayer.Factory pathPlayerFactory, ICommandFactory commandFactory, IUIFactory uiFactory,
            PachinkoJackpotPathsPreloader jackpotPathsPreloader)
        {
            _pachinkoService = pachinkoService;
            _pathPlayerFactory = pathPlayerFactory;
            _commandFactory = commandFactory;
            _uiFactory = uiFactory;
            _jackpotPathsPreloader = jackpotPathsPreloader;
        }

        /// <summary>
        /// Must be called before OnStart, which reads _dataStorage and _pachinkoViews.
        /// </summary>
        public void SetupPachinkoData(PachinkoViews pachinkoViews, PachinkoDataStorage dataStorage)
        {
            _pachinkoViews = pachinkoViews;
            _dataStorage = dataStorage;
            _droppedBalls = new List<PachinkoBallModel>(_dataStorage.GameModel.Balls.Where(b => b.Dropped));
            _coinReward = _dataStorage.GameModel.TotalCoinsReward;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            _ballViewPool = new Queue<IPachinkoBall>();
            _activePathPlayers = new List<PachinkoPathPlayer>();

            Log.Info("Starting pachinko jackpot");

            // Each await is followed by an IsControllerAlive check, because the controller may be
            // stopped while the request is pending.
            _jackpotResultModel = await _pachinkoService.GetJackpot(968002, _dataStorage.GameModel.BoardType);
            if (!IsControllerAlive)
            {
                return;
            }

            // An Empty result cancels the controller instead of completing it, so no ball sequence
            // runs.
            if (_jackpotResultModel == PachinkoJackpotResultModel.Empty)
            {
                Log.Error("Failed to collect pachinko jackpot");
                Cancel();
                return;
            }

            // Preloading begins before the intro plays, giving path computation the length of the
            // intro to run ahead.
            _jackpotPathsPreloader.StartPreload(_dataStorage, _jackpotResultModel, SocketCount);

            Log.Info($"Starting jackpot with {_jackpotResultModel.Balls.Length}");
            // Subscribing before WinJackpot is called ensures the intro-finished event raised
            // after it is caught.
            _pachinkoViews.GameView.JackpotIntroFinished += StartJackpotBallDrops;
            _pachinkoViews.GameView.WinJackpot();
            _pachinkoViews.PinPresenter.BlinkAll();
            await _pachinkoViews.RewardPinsPresenter.WinAll();
        }

        private async void StartJackpotBallDrops()
        {
            // Unsubscribing first means a repeated intro event cannot start a second drop
            // sequence.
            _pachinkoViews.GameView.JackpotIntroFinished -= StartJackpotBallDrops;

            for (int ballIterator = 0; ballIterator < _jackpotResultModel.Balls.Length; ballIterator++)
            {
                PachinkoBallModel droppedBall = _jackpotResultModel.Balls[ballIterator];
                // Sockets are used round robin: balls 0 to 4 use sockets 0 to 4, ball 5 uses
                // socket 0 again and ball 7 uses socket 2.
                int startIndex = ballIterator % SocketCount;

                // The path task starts before the delay, so its computation overlaps the 100 ms
                // wait instead of adding to it.
                Task<PachinkoPath> getPathTask = _commandFactory.Get<PachinkoGetPathCommand>().Execute(startIndex, _dataStorage, droppedBall);

                try
                {
                    // A stop during the wait throws OperationCanceledException, which is turned
                    // into Cancel so the loop ends.
                    await GameTimer.Wait(BallDropDelay, _pachinkoViews.Popup.FramePulse, StopToken);
                }
                catch (System.OperationCanceledException)
                {
                    Cancel();
                    return;
                }
                PachinkoPath path = await getPathTask;

                // ThrowBall returns once the ball's player has started, not when it lands, so the
                // next iteration overlaps the running animation.
                await ThrowBall(startIndex, path, droppedBall);
                if (!IsControllerAlive)
                {
                    return;
                }
            }

            _allBallsStarted = true;
            // Covers the case where every player ended before the loop finished, and also an empty
            // ball list, which completes at once.
            await CheckJackpotEnded();
        }

        private async Task ThrowBall(int startIndex, PachinkoPath path, PachinkoBallModel droppedBall)
        {
            Log.Info($"Attempting to trow ball from {startIndex}");

            // A ball without a path cancels the whole jackpot rather than skipping that ball.
            if (path == PachinkoPath.Empty)
            {
                Log.Info($"Can't get path from {startIndex}");
                Cancel();
                return;
            }

            IPachinkoBall ball = await GetBall();

            // A null view or a stop during view creation ends this ball quietly; the loop's own
            // alive check then stops further drops.
            if (ball == null || !IsControllerAlive)
            {
                return;
            }

            _pachinkoViews.GameView.AddBall(ball.Node);
            ball.SetBallType(droppedBall.Type);

            SetupPathPlayer(_pathPlayerFactory(path, ball, _pachinkoViews.Popup.FramePulse), droppedBall, ball);

            _pachinkoViews.SocketsPresenter.DropJackpotBall(startIndex);
        }

        /// <summary>
        /// Takes a pooled view if one is queued; otherwise it creates a new heat-ball view bound to
        /// the stop token.
        /// </summary>
        private async Task<IPachinkoBall> GetBall()
        {
            if (_ballViewPool.Count == 0)
            {
                return await _uiFactory.CreateAndInitializeAsync<PachinkoGameHeatBallView>(StopToken);
            }

            return _ballViewPool.Dequeue();
        }

        private void SetupPathPlayer(PachinkoPathPlayer player, PachinkoBallModel ballModel, IPachinkoBall ball)
        {
            _activePathPlayers.Add(player);
            // The lambda captures this ball's model and view, so the end handler knows which
            // bucket and view to settle.
            player.AnimationEnded += () => HandlePathPlaybackEnded(player, ballModel, ball);
            player.PinCollision += HandlePinCollision;
            player.Start();
        }

        private async void HandlePathPlaybackEnded(PachinkoPathPlayer player, PachinkoBallModel ballModel,
            IPachinkoBall ball)
        {
            // Read before the bucket is depleted, so the filter on Depleted sees the bucket as it
            // was when the ball landed.
            PachinkoRewardModel[] additionalBonusRewards = _dataStorage.GameModel.Buckets[ballModel.BucketIndex].Rewards.
                Where(reward => PachinkoSkuId.IsAdditionalSku(reward.SkuId) && !reward.Depleted).ToArray();

            PachinkoGameModelBuilder.DepleteBucketRewards(_dataStorage.GameModel, ballModel.BucketIndex);

            bool hasAdditionalBonuses = additionalBonusRewards.Length > 0;

            _pachinkoViews.BucketsPresenter.LightBucketJackpotBall(ballModel.BucketIndex, hasAdditionalBonuses);

            // The display tweens to the total accumulated so far; this bucket's coins are added on
            // the next line and appear with a later update, at the latest the final one in
            // CheckJackpotEnded.
            _pachinkoViews.RewardPresenter.UpdateRewardWithTween(_coinReward);

            _droppedBalls.Add(ballModel);
            _coinReward += _dataStorage.GameModel.GetBucketCoinsReward(ballModel.BucketIndex, false);

            // The view is detached from the board and queued for reuse, not disposed; OnStop
            // disposes the queued views.
            _pachinkoViews.GameView.RemoveBall(ball.Node);
            _ballViewPool.Enqueue(ball);

            // Removing the player before CheckJackpotEnded lets the last landing bring the active
            // count to zero.
            _activePathPlayers.Remove(player);
            player.PinCollision -= HandlePinCollision;
            player.Dispose();

            await CheckJackpotEnded();
        }

        private void HandlePinCollision(int pinId)
        {
            _pachinkoViews.PinPresenter.HighlightGreen(pinId);
        }

        private async Task CheckJackpotEnded()
        {
            // Both conditions must hold: the drop loop has ended and no ball is still animating.
            if (_allBallsStarted && _activePathPlayers.Count == 0)
            {
                Log.Info("Jackpot ended updating game data and reward pins");

                // Won extra balls are added first, then the result totals are applied, then the
                // jackpot balls themselves are appended to the model.
                AddWonBalls(_jackpotResultModel.JackpotRewards);

                PachinkoGameModelBuilder.UpdateGameModelWithTotalResults(_dataStorage.GameModel, _jackpotResultModel.TotalRewards);
                PachinkoGameModelBuilder.AddBalls(_dataStorage.GameModel, _jackpotResultModel.Balls);

                _pachinkoViews.RewardPresenter.UpdateRewardWithTween(_dataStorage.GameModel.TotalCoinsReward);
                await _pachinkoViews.RewardPinsPresenter.UpdateRewardPins(_jackpotResultModel.PinsToReInit, _dataStorage.GameModel.GameMode,
                    animate: false, additionalJackpotBalls: 0);

                Complete(Unit.Nothing);
            }
        }

        private void AddWonBalls(PachinkoRewardModel[] wonRewards)
        {
            // Only rewards with SkuId 968001 count here. Their amounts are summed, so two such
            // rewards of 3 and 2 create 5 balls.
            PachinkoRewardModel[] addBallRewards = wonRewards.Where(reward => reward.SkuId == 968001).ToArray();
            int wonBallsCount = addBallRewards.Sum(reward => reward.GetReward<PachinkoAddBallsRewardModel>().Amount);
            if (wonBallsCount == 0)
            {
                return;
            }

            PachinkoBallModel[] addedBalls = new PachinkoBallModel[wonBallsCount];
            for (int ballIterator = 0; ballIterator < wonBallsCount; ballIterator++)
            {
                // Each added ball is built with the same fixed arguments: false, BallType.Green,
                // -1 and an empty pin-hit array.
                addedBalls[ballIterator] = new PachinkoBallModel(false, BallType.Green, -1, new PachinkoRewardPinHitModel[0]);
            }

            PachinkoGameModelBuilder.AddBalls(_dataStorage.GameModel, addedBalls);
        }

        protected override void OnStop()
        {
            // Players still animating at stop are disposed here, because their end handler will
            // not run to do it.
            foreach (PachinkoPathPlayer player in _activePathPlayers)
            {
                player.PinCollision -= HandlePinCollision;
                player.Dispose();
            }

            _pachinkoViews.GameView.JackpotIntroFinished -= StartJackpotBallDrops;
            _ballViewPool.DisposeAll();
            // Stops any path preload still running, since its results are no longer needed.
            _jackpotPathsPreloader.CancelPreload();
        }

        protected override void OnDispose()
        {
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(PachinkoJackpotPlayerController));
    }
}
