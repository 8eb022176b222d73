/*
 * Shows a countdown for the mascot challenge. On initialize it subscribes to the timer's Tick and
 * Expire events and starts the timer. The target is the challenge start time if the challenge has
 * not begun, or its end time otherwise. It then attaches the timer view to the holder. Each tick
 * rewrites the text through a plural-day resolver built from the view's art, and expiry hides the
 * view. Dispose stops the timer, removes both handlers and disposes the timer.
 */
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansMascot.Character.Data.Interactor;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.View.Presenter
{
    internal class ClansMascotTimerPresenter : PresenterBase
    {
        /// <summary>
        /// A format string with a {0} slot, passed to the resolver together with the view when the
        /// presenter is built.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";

        private readonly IClansMascotTimerView _timerView;
        private readonly ContainerNode _timerHolder;
        private readonly ICountDownTimer _countDownTimer;
        private readonly IMascotChallengeInfoInteractor _mascotChallengeInfoInteractor;
        private readonly IPluralTextResolver _pluralDayTextResolver;

        public ClansMascotTimerPresenter(
            IClansMascotTimerView timerView,
            Parameters parameters,
            ICountDownTimer countDownTimer,
            IMascotChallengeInfoInteractor mascotChallengeInfoInteractor,
            IPluralTextResolver textResolver)
        {
            _timerView = timerView;
            _countDownTimer = countDownTimer;
            _mascotChallengeInfoInteractor = mascotChallengeInfoInteractor;
            _timerHolder = parameters.TimerHolder;

            // The resolver is built in the constructor from the view's art, so it is ready before
            // the first tick arrives.
            _pluralDayTextResolver = textResolver.InitFromArt(_timerView.GetView, PluralDayTemplate);
        }

        protected override Task OnInitialize()
        {
            // Both handlers are attached before ResetAndStart, so a tick or expiry raised as the
            // timer starts is not missed.
            _countDownTimer.Tick += UpdateCountDownTimerText;
            _countDownTimer.Expire += OnTimerExpire;

            var model = _mascotChallengeInfoInteractor.GetMascotChallengeData();
            // The target is chosen only once. When a countdown to the start time expires, the view
            // is hidden and this presenter does not restart it toward the end time.
            var targetTime = model.IsNotStartedYet
                ? model.StartTimestampMs.ToDateTime()
                : model.EndTimestampMs.ToDateTime();
            
            _countDownTimer.ResetAndStart(targetTime);
            _timerHolder.AddChild(_timerView.GetView);
            return Task.CompletedTask;
        }

        private void UpdateCountDownTimerText(System.TimeSpan timerSpan)
        {
            // The remaining time reaches the formatter as a tick count, and the day wording comes
            // from the plural resolver.
            _timerView.SetTimerText(TimeFormatter.FormatTimeToEnd(timerSpan.Ticks, _pluralDayTextResolver));
        }

        private void OnTimerExpire()
        {
            _timerView.GetView.Hidden = true;
        }

        protected override void OnDispose()
        {
            // The timer is stopped before its handlers are removed and before it is disposed.
            _countDownTimer.Stop();
            _countDownTimer.Tick -= UpdateCountDownTimerText;
            _countDownTimer.Expire -= OnTimerExpire;
            _countDownTimer.Dispose();
        }

        internal class Parameters
        {
            public Parameters(ContainerNode timerHolder)
            {
                TimerHolder = timerHolder;
            }

            public ContainerNode TimerHolder { get; }
        }
    }
}
