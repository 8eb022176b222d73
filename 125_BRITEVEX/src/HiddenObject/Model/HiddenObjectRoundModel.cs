/*
 * Tracks one round: its items and which are found, the hint count, a pausable countdown and the
 * end-of-round result. The countdown is an absolute UTC end time. Pause fixes a reference point,
 * and Unpause moves the end time forward by however long the pause lasted. UpdateTime and
 * CheckTimeOver must be polled to raise TimeTick and TimeIsUp. SubmitItemFound raises ItemFound
 * and, once every item is found, RoundCompleted. The end-of-round result passes from
 * SetRoundEndModel to callers of WaitForRoundEndModelAsync through one shared completion source.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectRoundModel
    {
        /// <summary>
        /// GetItemsToFind returns at most this many unfound items, in Items order.
        /// </summary>
        public const int ItemsToFoundVolume = 3;

        public long HintsCount;
        public IReadOnlyCollection<string> FoundInTutorial => _foundInTutorialItems;
        public IReadOnlyCollection<HiddenObjectRoundItemModel> Items;
        /// <summary>
        /// Set once from the starting timeLeft as whole seconds truncated toward zero (90500 ms
        /// gives 90). UpdateModel leaves it unchanged.
        /// </summary>
        public long ExtraTime { get; }

        /// <summary>
        /// FoundInTutorial exposes this same list without copying, so ids added by
        /// SubmitFoundInTutorial appear there at once.
        /// </summary>
        public List<string> _foundInTutorialItems = new List<string>();

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event Action RoundCompleted = () => { };
        public event Action TimeIsUp = () => { };
        public event Action TimeTick = () => { };
        public event Action ItemFound = () => { };

        private readonly HashSet<string> _foundItems;

        private DateTime _endTime;
        private DateTime _pauseTime;
        private TimeSpan _gameTime;
        private bool _inPause;

        private TaskCompletionSource<HiddenObjectRoundEndModel> _waitingForRoundEndModelTcs;

        /// <summary>
        /// A null state falls back to HiddenObjectRoundStateDto.Empty. The round starts paused with
        /// the reference at now and the end at now plus timeLeft. With timeLeft 60000 ms,
        /// GetTimeLeft reports about 60 s until Unpause, however long that takes.
        /// </summary>
        public HiddenObjectRoundModel(HiddenObjectRoundStateDto roundState)
        {
            if (roundState == null)
            {
                roundState = HiddenObjectRoundStateDto.Empty;
            }
            
            // Items keeps duplicate ids, while the found set collapses them.
            var items = roundState.items.Select(dto => new HiddenObjectRoundItemModel(dto.id, dto.newBadge));
            var foundItems = roundState.items.Where(dto => dto.found).Select(dto => dto.id);
            Items = items.ToList();
            HintsCount = roundState.hints;
            _foundItems = new HashSet<string>(foundItems);
            _pauseTime = DateTime.UtcNow;
            _gameTime = TimeSpan.FromMilliseconds(roundState.timeLeft);
            ExtraTime = (long)TimeSpan.FromMilliseconds(roundState.timeLeft).TotalSeconds;
            _endTime = DateTime.UtcNow + _gameTime;
            _inPause = true;
        }

        /// <summary>
        /// Resets the countdown from TimeLeft in milliseconds and the hint count. It moves the
        /// reference point to now, so a following Unpause starts from the full new time. It does
        /// not change the paused flag.
        /// </summary>
        public void UpdateModel(HiddenObjectUnpauseModel model)
        {
            HintsCount = model.Hints;
            _pauseTime = DateTime.UtcNow;
            _gameTime = TimeSpan.FromMilliseconds(model.TimeLeft);
            _endTime = DateTime.UtcNow + _gameTime;
        }

        /// <summary>
        /// Returns found items in Items order. Found ids that are not in Items are left out.
        /// </summary>
        public HiddenObjectRoundItemModel[] GetFoundItems()
        {
            return Items.Where(i => _foundItems.Contains(i.Id)).ToArray();
        }

        public void SubmitFoundInTutorial(string itemId)
        {
            _foundInTutorialItems.Add(itemId);
        }

        public HiddenObjectRoundItemModel[] GetFoundNewItems()
        {
            return Items.Where(i => _foundItems.Contains(i.Id) && i.IsNew).ToArray();
        }

        /// <summary>
        /// With items A, B, C, D, E and A found, this returns B, C, D.
        /// </summary>
        public HiddenObjectRoundItemModel[] GetItemsToFind()
        {
            return Items.Where(i => !_foundItems.Contains(i.Id)).Take(ItemsToFoundVolume).ToArray();
        }

        /// <summary>
        /// HashSet.Add returns false for an id already found, so repeats raise nothing. Any new id,
        /// even one absent from Items, raises ItemFound. RoundCompleted fires on the submission
        /// that makes every item found, or on the first new id when Items is empty.
        /// </summary>
        public void SubmitItemFound(string id)
        {
            if (_foundItems.Add(id))
            {
                ItemFound();

                if (Items.All(i => _foundItems.Contains(i.Id)))
                {
                    RoundCompleted();
                }
            }
        }

        /// <summary>
        /// A second Pause while already paused moves the reference to now, so the time between the
        /// two calls counts as played.
        /// </summary>
        public void Pause()
        {
            _pauseTime = DateTime.UtcNow;
            _inPause = true;
        }

        /// <summary>
        /// Keeps the remaining time across the pause. If the end was 30 s after the pause point,
        /// the new end is 30 s after now, whatever the pause length.
        /// </summary>
        public void Unpause()
        {
            _gameTime = _endTime - _pauseTime;
            _endTime = DateTime.UtcNow + _gameTime;
            _inPause = false;
        }

        /// <summary>
        /// Recomputes _gameTime even while paused. TimeTick fires whenever the double TotalSeconds
        /// differs at all, which happens on nearly every call where time has passed, not once per
        /// whole second.
        /// </summary>
        public void UpdateTime()
        {
            var last = _gameTime;
            
            _gameTime = _endTime - DateTime.UtcNow;
            
            if (!last.TotalSeconds.Equals(_gameTime.TotalSeconds))
            {
                TimeTick();
            }
        }

        /// <summary>
        /// While paused, the value stays fixed at the time left from the last reference point;
        /// otherwise it counts down live. It can be negative.
        /// </summary>
        public TimeSpan GetTimeLeft()
        {
            return _inPause ? _endTime - _pauseTime : _endTime - DateTime.UtcNow;
        }

        /// <summary>
        /// Returns the value cached by the last UpdateTime, Unpause, UpdateModel or the
        /// constructor, not a live reading.
        /// </summary>
        public TimeSpan GetGameTime()
        {
            return _gameTime;
        }

        /// <summary>
        /// Raises TimeIsUp on every call once the time left is zero or below, so a polling caller
        /// sees it again on each poll.
        /// </summary>
        public void CheckTimeOver()
        {
            if (GetTimeLeft().TotalMilliseconds <= 0)
            {
                TimeIsUp();
            }
        }

        /// <summary>
        /// Creates the shared source if no waiter has yet, then completes it. null is a valid
        /// result, used by the unsuccessful outcomes. A second call throws
        /// InvalidOperationException, because a TaskCompletionSource completes only once.
        /// </summary>
        public void SetRoundEndModel(HiddenObjectRoundEndModel roundEndModel)
        {
            if (_waitingForRoundEndModelTcs == null)
            {
                _waitingForRoundEndModelTcs = new TaskCompletionSource<HiddenObjectRoundEndModel>();
            }
            
            _waitingForRoundEndModelTcs.SetResult(roundEndModel);
        }

        /// <summary>
        /// The task ends through SetRoundEndModel, or with null when the token is canceled.
        /// </summary>
        public Task<HiddenObjectRoundEndModel> WaitForRoundEndModelAsync(CancellationToken cancellationToken)
        {
            // The shared source is created by whichever of this method or SetRoundEndModel runs
            // first, so a result set before anyone waits is still delivered.
            if (_waitingForRoundEndModelTcs == null)
            {
                _waitingForRoundEndModelTcs = new TaskCompletionSource<HiddenObjectRoundEndModel>();
            }
            
            // Each call gets its own result task. Cancelling one token completes only that waiter
            // with null and leaves the shared source open for the others.
            var resultTcs = new TaskCompletionSource<HiddenObjectRoundEndModel>();
            var registration = cancellationToken.Register(() => resultTcs.TrySetResult(null));
            // ExecuteSynchronously lets waiters resume on the thread that calls SetRoundEndModel.
            // If the token is already canceled, Register runs the callback at once and the later
            // TrySetResult is ignored.
            _waitingForRoundEndModelTcs.Task.ContinueWith(t =>
            {
                registration.Dispose();
                resultTcs.TrySetResult(t.Result);
            }, TaskContinuationOptions.ExecuteSynchronously);
            
            return resultTcs.Task;
        }
    }
}
