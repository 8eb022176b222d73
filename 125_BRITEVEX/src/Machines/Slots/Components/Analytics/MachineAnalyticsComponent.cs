using System;
using System.Diagnostics;
using Monosyne;
using Monosyne.Device.NullDevice;
using Monosyne.EventStats;
using Monosyne.Fsm;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Slots.Components.Infra.Events;
using Monosyne.Misc;
using Monosyne.Social;
using Monosyne.Tutorials;
using Monosyne.TwoPhaseLifecycleTasks;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Machines.Infrastructure.Events;
using BRITEVEX.Machines.Slots.MachineFeatures;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.Cur;

#if ZIDANE_GAME
#else
using Com.Ixdavel.Android.Events;
using Monosyne.Configs.Common.Model;
using BRITEVEX.Machines.Configs;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Events;
// using BRITEVEX.Machines.Slots.Model; (a namespace the program does not hold; nothing of it is used here)
#endif

namespace BRITEVEX.Machines.Slots.Components.Analytics
{
    public class MachineAnalyticsComponent : SlotComponentBase
    {
        #region Const Level Spins Analytics

        public bool IsNeedToTrackSpinStop;
        public bool IsNeedToTrackMaxBetSpins;

        private readonly Game _game;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly BetManager _betManager;
        private readonly IGamerSettings _gamerSettings;

        private DateTime _startTime;
        private TimeSpan _lastSpinDuration = TimeSpan.Zero;
        private int _spinsCount;
        private int _autoSpinsCount;
        private Stopwatch _stopwatch;

        private bool _isImmediatelyStop;
        private bool _isPreviousWasImmediatelyStop;
        private int _spinStopSequenceCount;
        private int _spinWithoutStopCount;

        private int _maxBetSpinSequenceCount;

        public MachineAnalyticsComponent(Game game, SlotomaniaAnalytics analytics, BetManager betManager,
                                         IGamerSettings gamerSettings)
        {
            _game = game;
            _analytics = analytics;
            _betManager = betManager;
            _gamerSettings = gamerSettings;
        }

        #endregion

        protected override void OnInitialize()
        {
            _startTime = DateTime.Now;

            StateMachine.MakeRequest.Entered += MakeRequestOnEntered;
            StateMachine.BeginMakeRequest.Entering += BeginMakeRequestEntering;
            StateMachine.Stop.Exited += OnSlotStop;

            if (IsNeedToTrackSpinStop)
            {
                StateMachine.ImmediatelyStopToStop.Triggered += ImmediatelyStopToStopTriggered;
            }
        }

        protected override void OnDispose()
        {
            var endTime = DateTime.Now;
            var machineSessionTime = endTime - _startTime;
            _analytics.LogEvent(MachineLoadingEvents.MachineClosedEvent(GameId, _lastSpinDuration,
                machineSessionTime,
                _spinsCount / machineSessionTime.TotalMinutes, _spinsCount, _autoSpinsCount, GetSettingState(true), GetSettingState(false), "BUSINESS_MONITORING"));
        }

        private void BeginMakeRequestEntering()
        {
            _stopwatch = Stopwatch.StartNew();
            _isImmediatelyStop = false;
        }

        private void OnSlotStop()
        {
            _lastSpinDuration = _stopwatch != null ? _stopwatch.Elapsed : TimeSpan.Zero;
            var currentTime = DateTime.Now;

            if (_spinsCount % 10 == 1)
            {
                var sessionTime = currentTime - _startTime;

                _analytics.LogEvent(MachineLoadingEvents.SpinCountEvent(GameId, _lastSpinDuration,
                    _spinsCount, sessionTime, _spinsCount / sessionTime.TotalMinutes, "BUSINESS_MONITORING"));
            }

            if (IsNeedToTrackSpinStop)
            {
                TrackSpinStop();
            }
            if (IsNeedToTrackMaxBetSpins)
            {
                TrackMaxBetSpins();
            }
        }

        private void TrackMaxBetSpins()
        {
            if (Math.Abs(CurrentResponse.Bet.TotalBet - _betManager.MaxTotalBet) < 0.01)
            {
                _maxBetSpinSequenceCount++;

                if (_maxBetSpinSequenceCount % 5 != 0)
                {
                    return;
                }
                _analytics.LogEvent(MachineLoadingEvents
                    .MaxBetSpinCountEvent(GameId, _maxBetSpinSequenceCount, _spinsCount, "BUSINESS_MONITORING"));
            }
            else
            {
                _maxBetSpinSequenceCount = 0;
            }
        }

        private void TrackSpinStop()
        {
            if (_isImmediatelyStop)
            {
                _spinWithoutStopCount = 0;
                if (_isPreviousWasImmediatelyStop)
                {
                    _spinStopSequenceCount++;
                    if (_spinStopSequenceCount%10 == 0)
                    {
                        _analytics.LogEvent(MachineLoadingEvents.SpinStopSequenceCountEvent(GameId,
                            _spinStopSequenceCount, _spinsCount, "BUSINESS_MONITORING"));
                    }
                }
            }
            else if (!GameEnvironment.SlotState.IsAutospins)
            {
                _spinStopSequenceCount = 0;
                _spinWithoutStopCount++;
                if (_spinWithoutStopCount%10 == 0)
                {
                    _analytics.LogEvent(MachineLoadingEvents.SpinWithoutStopCountEvent(GameId,
                        _spinWithoutStopCount, _spinsCount, "BUSINESS_MONITORING"));
                }
            }
            _isPreviousWasImmediatelyStop = _isImmediatelyStop;
            _isImmediatelyStop = false;
        }

        private void MakeRequestOnEntered()
        {
            _spinsCount++;
            if (GameEnvironment.SlotState.IsAutospins)
            {
                _autoSpinsCount++;
            }
        }

        private void ImmediatelyStopToStopTriggered(Monosyne.Events.Event e)
        {
            _isImmediatelyStop = true;
        }

        private string GetSettingState(bool isHapticSetting)
        {
            var immediatelyFlag = false;
            if (isHapticSetting)
            {
                if (!(_game.Platform.VibrationDevice is NullVibrationDevice) && _game.Platform.VibrationDevice != null)
                {
                    immediatelyFlag = _gamerSettings.VibrationEnabled.Value;
                }
            }
            else
            {
                immediatelyFlag = _gamerSettings.SoundsEnabled.Value;
            }
            if (!immediatelyFlag)
            {
                return "off";
            }
            return "on";
        }
    }
}
