using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.TimeMachine.Api;
using BRITEVEX.TimeMachine.UI.PopupActions.ActionSources;
using Monosyne.Actions.Interval;

namespace BRITEVEX.TimeMachine.UI.PopupActions
{
    /// <summary>
    /// The time machine popup's animations over its action sources: the battery charging to the state's charge (from
    /// the charge before the last gain) with the saved win, the idle loops of the battery's level, the professor's
    /// random action on a tap (one at a time, none while the dialog shows), the time travel's dialog, the battery's
    /// reset after a travel, and the zaps on the timer's beat.
    /// </summary>
    public class TimeMachineAnimationController
    {
        private const string BatteryChannel = "TimeMachineBatteryChannel";

        private readonly IChannelControllable _animationPlayer;
        private readonly TimeMachineBackgroundActionSource _background;
        private readonly TimeMachineProfessorActionSource _professor;
        private readonly TimeMachineMessageBarActionSource _messageBar;
        private readonly TimeMachineBatteryActionSource _battery;
        private readonly CancellationToken _token;
        private readonly Random _random = new Random();
        private bool _professorBusy;
        private bool _dialogShown;

        public TimeMachineAnimationController(IChannelControllable animationPlayer, TimeMachineBackgroundActionSource background,
            TimeMachineProfessorActionSource professor, TimeMachineMessageBarActionSource messageBar,
            TimeMachineBatteryActionSource battery, CancellationToken token)
        {
            _animationPlayer = animationPlayer;
            _background = background;
            _professor = professor;
            _messageBar = messageBar;
            _battery = battery;
            _token = token;
        }

        public void SetInitialData(TimeMachineModel model)
        {
            _battery.SetCharge(model.BatteryProgress - model.BatteryProgressDelta, model.BatterySize);
        }

        public Task UpdateBatteryAnimation(TimeMachineModel model)
        {
            _battery.ShowSavedWin(model.SavedWinAmount);
            return _animationPlayer.PlayAndWaitForChannelFinished(BatteryChannel,
                _battery.GetChargeAnimation(model.BatteryProgress, model.BatterySize), _token);
        }

        public void InitializeIdleAnimations(int batteryProgress, bool hasSavedWin)
        {
            _background.Idle(batteryProgress);
            _professor.Idle(hasSavedWin);
        }

        public async void TryToPlayProfessorAction()
        {
            if (_professorBusy || _dialogShown)
                return;
            _professorBusy = true;
            await _professor.PlayRandom(_random.Next(TimeMachineProfessorActionSource.RandomActions));
            _professorBusy = false;
        }

        public void ShowConfirmationDialog()
        {
            _dialogShown = true;
            _professor.DialogIntro();
            _messageBar.ShowDialog();
        }

        public async Task CloseTimeTravelDialog()
        {
            _professor.DialogOutro();
            await _messageBar.HideDialog();
            _dialogShown = false;
        }

        public AbstractIntervalAction GetResetBatteryAnimation(TimeMachineModel model)
        {
            return _battery.GetResetAnimation();
        }

        public void UpdateTime(TimeSpan time)
        {
            _background.Zap((int)time.TotalSeconds);
        }
    }
}
