// The program's own SlotoBossTimerAnimationBuilder, held by no file: written from its callers (the vault picking's picker
// timer, the offer popup's offer and trade timers, and the base class's UpdateTimer, which hides it when no picks are
// left, resets it during an auto pick and updates it for a manual pick). The timer counts the step's wait down from the
// server's timer start, on its own channel of the game's animation player so the step's animations go on meanwhile;
// an owner's completion animation (alarm, shake, buttons) plays that many milliseconds before it runs out. Guessed: the
// state names (timer "show"/"hide", its background "anim"/"default") and when the completion animation starts.
using System;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.SlotoBossSocialBonus.GameContainer.Models;
using Monosyne.Actions;
using Monosyne.Ext;

namespace BRITEVEX.SlotoBossSocialBonus.GameContainer.AnimationBuilders
{
    public class SlotoBossTimerAnimationBuilder
    {
        private static int _timersCount;

        private readonly string _timerId;
        private readonly string _timerTxtId;
        private readonly string _timerBackgroundId;
        private readonly IAnimationPlayer _animationPlayer;
        private readonly int _completeDuration;
        private readonly Action<IAnimationBuilder> _completeAnimation;
        private readonly string _channelId;

        public SlotoBossTimerAnimationBuilder(string timerId, string timerTxtId, string timerBackgroundId, IAnimationPlayer animationPlayer)
            : this(timerId, timerTxtId, timerBackgroundId, animationPlayer, 0, null)
        {
        }

        public SlotoBossTimerAnimationBuilder(string timerId, string timerTxtId, string timerBackgroundId, IAnimationPlayer animationPlayer,
            int completeDuration, Action<IAnimationBuilder> completeAnimation)
        {
            _timerId = timerId;
            _timerTxtId = timerTxtId;
            _timerBackgroundId = timerBackgroundId;
            _animationPlayer = animationPlayer;
            _completeDuration = completeDuration;
            _completeAnimation = completeAnimation;
            _channelId = $"SlotoBossTimer_{++_timersCount}";
        }

        /// <summary>Shows the timer and, when the step is reached, starts counting down the seconds left of the step's wait.</summary>
        public void Update(SlotoBossData data, IAnimationBuilder builder, IActionFactoryContainer actionFactory)
        {
            builder.State.ChangeState(_timerId, States.Show, false)
                .General.Custom(new FuncIntervalAction(() => StartCountdown(data, actionFactory)));
        }

        public void Reset(IAnimationBuilder builder)
        {
            builder.General.Custom(new FuncIntervalAction(() => _animationPlayer.StopChannel(_channelId)))
                .Text.ChangeText(_timerTxtId, string.Empty)
                .State.ChangeState(_timerBackgroundId, States.BackgroundDefault, false);
        }

        public void Hide(IAnimationBuilder builder)
        {
            Reset(builder);
            builder.State.ChangeState(_timerId, States.Hide, false);
        }

        public void StopAnticipation(IAnimationBuilder builder)
        {
            builder.State.ChangeState(_timerBackgroundId, States.BackgroundDefault, false);
        }

        private void StartCountdown(SlotoBossData data, IActionFactoryContainer actionFactory)
        {
            var left = data.StartTimerTimeStamp + data.TimerInterval - DateTime.UtcNow.ToUnixTimeTotalMilliseconds();
            var seconds = Math.Max(0, (int)Math.Ceiling(left / 1000));
            var countdown = BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(actionFactory);
            for (var second = seconds; second > 0; second--)
            {
                countdown.Text.ChangeText(_timerTxtId, second.ToString());
                if (_completeAnimation != null && second * 1000 == RoundUp(_completeDuration))
                {
                    countdown.State.ChangeState(_timerBackgroundId, States.BackgroundAnticipation, false);
                    countdown.Group.Parallel();
                    _completeAnimation(countdown);
                    countdown.General.Delay(1000).Group.End();
                }
                else
                {
                    countdown.General.Delay(1000);
                }
            }

            countdown.Text.ChangeText(_timerTxtId, "0");
            _animationPlayer.StopChannel(_channelId);
            _animationPlayer.AddInChannel(_channelId, countdown.Build());
            _animationPlayer.PlayChannel(_channelId);
        }

        private static int RoundUp(int milliseconds) => (milliseconds + 999) / 1000 * 1000;

        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string BackgroundAnticipation = "anim";
            public const string BackgroundDefault = "default";
        }

        /// <summary>The timer's objects are its owners' (each lists its own timer's ids).</summary>
        public static class Objects
        {
            public static string[] GetAll() => Array.Empty<string>();
        }
    }
}
