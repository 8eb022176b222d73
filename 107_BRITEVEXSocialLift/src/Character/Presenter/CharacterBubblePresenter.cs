/*
 * Drives one character's bubble view from that character's model. The constructor sets the bubble
 * colour from whether the character is the player's own, sets the avatar, shows the starting
 * on-fire level without its transition, and hooks the view's click. Two timers share the
 * presenter's lifetime. The inactive-counter timer is rebuilt on every StartInactiveCounter call
 * and fills the view's progress bar in 100 steps. The one-shot emoji timer is created once, kept
 * stopped, and hides the emoji when it elapses. When the view is disposed, both timers are stopped
 * before the base cleanup runs.
 */
using System;
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.View.Bubble;

namespace BRITEVEX.SocialLift.Character.Presenter
{
    public class CharacterBubblePresenter : PresenterBase<ICharacterBubbleView>
    {
        /// <summary>
        /// Starts with an empty handler, so it can be raised without a null check even when nobody
        /// subscribed.
        /// </summary>
        public event Action<CharacterType> OwnCharacterBubbleClick = (a) => { };

        /// <summary>
        /// The inactive time is split into this many ticks, so each tick lasts a hundredth of the
        /// requested time.
        /// </summary>
        private const int AmountOfTicks = 100;
        /// <summary>
        /// Divides the tick count into a 0..1 progress value, and is also the tick count that ends
        /// the counter; it must stay equal to AmountOfTicks for the bar to fill in exactly the
        /// requested time.
        /// </summary>
        private const int AmountOfPercent = 100;
        private const int DefaultEmojiIntervalMs = 3000;

        private readonly bool _isOwnCharacter;
        private readonly CharacterType _characterType;
        private float _tickCounter;
        private GameTimer _inactiveStateTimer;
        private GameTimer _emojiShowTimer;

        public CharacterBubblePresenter(PresenterParameters parameters, CharacterModel characterModel) : base(
            parameters)
        {
            _isOwnCharacter = characterModel.IsOwnCharacter;
            _characterType = characterModel.CharacterType;
            SetBubbleColor(_isOwnCharacter);
            SetAvatar(characterModel.AvatarUrl);
            ShowOnFireLevelImmediately(characterModel.OnFireLevel);
            View.OnClick += OnClickBubble;

            // Stopped at once, so no HideEmoji can fire until ShowEmoji starts the timer.
            _emojiShowTimer = new GameTimer(DefaultEmojiIntervalMs, GameTimer.TimerMode.OneTime);
            _emojiShowTimer.Stop();

            _emojiShowTimer.Elapsed += HideEmoji;
        }

        private void SetBubbleColor(bool isOwnCharacter)
        {
            if (isOwnCharacter)
            {
                View.ShowGreenBubble();
            }
            else
            {
                View.ShowPurpleBubble();
            }
        }

        private void OnClickBubble()
        {
            if (_isOwnCharacter)
            {
                OwnCharacterBubbleClick(_characterType);
            }
        }

        private void SetAvatar(string avatarUrl)
        {
            if (avatarUrl != string.Empty)
            {
                View.SetAvatar(avatarUrl);
            }
        }

        /// <summary>
        /// Kills any running counter first, so repeated calls restart from zero instead of stacking
        /// handlers. Example: timeSec 5 gives an interval of 5 * 1000 / 100 = 50 ms, and 100 ticks
        /// of 50 ms take the full 5 s.
        /// </summary>
        public void StartInactiveCounter(float timeSec)
        {
            KillTimer();

            _tickCounter = 0;

            var interval = (timeSec * 1000) / AmountOfTicks;

            _inactiveStateTimer = new GameTimer(0f, interval);
            _inactiveStateTimer.Start();
            _inactiveStateTimer.Elapsed += OnInactiveStateTimerElapsed;
        }

        /// <summary>
        /// The value is written before the increment, so the bar shows 0, 0.01 … 0.99. When the
        /// counter reaches 100, the timer is killed and the bar is reset to 0.
        /// </summary>
        private void OnInactiveStateTimerElapsed()
        {
            View.SetInactiveCounterValue((float)(_tickCounter / AmountOfPercent));

            _tickCounter++;

            if (_tickCounter >= AmountOfPercent)
            {
                HideInactiveCounter();
            }
        }

        /// <summary>
        /// Also callable from outside to end the counter early; whether it finishes or is
        /// cancelled, the bar ends at 0.
        /// </summary>
        public void HideInactiveCounter()
        {
            KillTimer();
            View.SetInactiveCounterValue(0);
        }

        /// <summary>
        /// Only the exact strings "BigWin" and "MegaWin" start an animation; any other value,
        /// including null, does nothing.
        /// </summary>
        public void ShowBigMegaWinAnimation(string type)
        {
            if (type == "BigWin")
            {
                View.ShowBigWinAnimation();
            }
            else if (type == "MegaWin")
            {
                View.ShowMegaWinAnimation();
            }
        }

        /// <summary>
        /// Each call starts the one-shot timer. A positive displayPeriodMs is passed to ResetTo;
        /// zero or a negative value falls back to a plain Reset with no period given.
        /// </summary>
        public void ShowEmoji(string emojiUrl, int displayPeriodMs)
        {
            View.ShowEmoji(emojiUrl);

            _emojiShowTimer.Start();

            if (displayPeriodMs > 0)
            {
                _emojiShowTimer.ResetTo(displayPeriodMs);
                return;
            }

            _emojiShowTimer.Reset();
        }

        /// <summary>
        /// Plays the animated transition to the level; the constructor uses the immediate variant
        /// to show the starting state.
        /// </summary>
        public void ShowOnFireLevel(int level)
        {
            View.ShowOnFireLevel(level);
        }
        
        private void ShowOnFireLevelImmediately(int level)
        {
            View.ShowOnFireLevelImmediately(level);
        }

        private void HideEmoji()
        {
            _emojiShowTimer.Stop();
            View.HideEmoji();
        }

        /// <summary>
        /// Unsubscribes and clears the reference, so a stopped timer can never call
        /// OnInactiveStateTimerElapsed again; the null check makes repeated calls harmless.
        /// </summary>
        private void KillTimer()
        {
            if (_inactiveStateTimer != null)
            {
                _inactiveStateTimer.Stop();
                _inactiveStateTimer.Elapsed -= OnInactiveStateTimerElapsed;
                _inactiveStateTimer = null;
            }
        }

        /// <summary>
        /// Both timers are stopped before the base cleanup, so no tick or emoji hide reaches a view
        /// that is going away.
        /// </summary>
        protected override void OnViewDispose()
        {
            _emojiShowTimer.Stop();
            KillTimer();
            base.OnViewDispose();
        }
    }
}
