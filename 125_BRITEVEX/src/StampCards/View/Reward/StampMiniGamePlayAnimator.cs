/*
 * Plays the tile shuffle for the mini-game. StartGame dims every tile and takes the first step.
 * Each regular step highlights a random tile and restarts a 210 ms countdown, and the countdown's
 * Expire calls Step again, so the loop runs until StopGame sets the finish flag. The next step
 * after that plays the win animation on the tile whose id matches winTileId, and
 * PlayAnimationFinished is raised when that tile's WinAnimEnd fires. If no tile matches, the last
 * step does nothing and the event is never raised.
 */
using System;
using System.Linq;
using Monosyne;
using SF.Common.Utils;

namespace BRITEVEX.StampCards.View.Reward
{
    public class StampMiniGamePlayAnimator : IStampMiniGamePlayAnimator, IDisposable
    {
        private const int ShuffleIntervalMs = 210;
        private readonly IRandomProvider _randomProvider;
        private readonly CountDownTimer _countDownTimer;
        private IStampMiniGameTileComponent[] _tiles = new IStampMiniGameTileComponent[0];
        private IStampMiniGameTileComponent _winTile;
        private bool _readyToFinish;
        public event Action PlayAnimationFinished = () => { };

        public StampMiniGamePlayAnimator(IRandomProvider randomProvider)
        {
            _randomProvider = randomProvider;
            _countDownTimer = new CountDownTimer(DateTime.Now, CountDownMode.Seconds, ShuffleIntervalMs);
            // Step is attached once here; the timer is restarted by every regular step.
            _countDownTimer.Expire += Step;
        }

        public void StartGame(IStampMiniGameTileComponent[] tiles, int winTileId)
        {
            _tiles = tiles;
            _winTile = tiles.FirstOrDefault(t => t.TileId == winTileId);
            tiles.Each(tile => tile.ShowDimmedState());
            Step();
        }

        public void StopGame()
        {
            // This only sets a flag; the win is shown at the next Step, up to one shuffle interval
            // later.
            _readyToFinish = true;
        }

        private void Step()
        {
            if (_readyToFinish)
            {
                DoLastStep();
            }
            else
            {
                DoRegularStep();
            }
        }

        private void DoRegularStep()
        {
            var randTileId = _randomProvider.GetInt(0, _tiles.Length);
            _tiles[randTileId].ShowTileShuffle();
            // Only regular steps restart the timer, so the final step ends the loop.
            _countDownTimer.ResetAndStart(ShuffleIntervalMs);
        }

        private void DoLastStep()
        {
            if (_winTile != null)
            {
                _winTile.ShowTileWin();
                _winTile.WinAnimEnd += OnWinTileShown;
            }
        }

        private void OnWinTileShown()
        {
            // Detaching first makes the finish event fire once per win animation.
            _winTile.WinAnimEnd -= OnWinTileShown;
            PlayAnimationFinished();
        }

        public void Dispose()
        {
            if (_countDownTimer != null)
            {
                // Step is detached before the timer is disposed, so an expiry can no longer start
                // another step.
                _countDownTimer.Expire -= Step;
                _countDownTimer.Dispose();
            }
            if (_winTile != null)
            {
                _winTile.WinAnimEnd -= OnWinTileShown;
            }
        }
    }
}
