/*
 * Process-wide holder of the latest mission config, panel UI config and slot state, read by
 * presenters and updated from outside. Panel and slot updates raise events only once an earlier
 * value exists, so the first value of each is stored silently. It also tracks pending flame
 * increases: UpdatePanelUiConfig accumulates them, and OnFlameUpdated clears them after the UI has
 * shown the change.
 */
using System;
using BRITEVEX.StoriesMissions.Model.Panel;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.StoriesMissions.Model.ViewModel {
    public class StoriesMissionViewModel : IStoriesMissionViewModelUpdatable, IStoriesMissionViewModelObservable {
        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check
        /// even when nobody subscribed.
        /// </summary>
        public event Action<StoriesMissionSlotState> SlotStateUpdated = delegate { };
        public event Action<StoriesMissionPanelUiConfig> PanelUiConfigUpdated = delegate { };

        private static StoriesMissionViewModel instance;

        private static readonly Logger Log = LogManager.Default.GetLogger("StoriesMissionViewModel");

        private StoriesMissionPanelConfig _missionConfig;
        private StoriesMissionPanelUiConfig _panelUiConfig;
        private StoriesMissionSlotState _slotState;

        private bool _isFlameUpdated;
        private bool _isMissionPostponed;
        private int _flameUpdateCount;

        private StoriesMissionViewModel() { }

        /// <summary>
        /// Logs each missing part separately and is true only when all three parts are set.
        /// </summary>
        public bool IsNotEmpty {
            get {
                if (_missionConfig == null) {
                    Log.Info("Mission config is null");
                }
                if (_panelUiConfig == null) {
                    Log.Info("Panel UI config is null");
                }
                if (_slotState == null) {
                    Log.Info("Slot state is null");
                }
                return _missionConfig != null && _panelUiConfig != null && _slotState != null;
            }
        }
        
        public StoriesMissionPanelConfig MissionConfig => _missionConfig;
        public StoriesMissionPanelUiConfig StoriesMissionPanelUiConfig => _panelUiConfig;

        public StoriesMissionSlotState SlotState => _slotState;
        public bool IsFlameNeedsToUpdate => _isFlameUpdated && _flameUpdateCount > 0;
        public bool IsMissionPostponed => _isMissionPostponed;

        public static StoriesMissionViewModel GetInstance() {
            // The single instance is created on the first call and reused after that.
            return instance ?? (instance = new StoriesMissionViewModel());
        }

        public void UpdateMissionConfig(StoriesMissionPanelConfig missionConfig) {
            _missionConfig = missionConfig;
        }

        public void UpdatePanelUiConfig(StoriesMissionPanelUiConfig panelUiConfig) {
            if (_panelUiConfig != null) {
                // The flag is sticky: once any update raised the flames it stays true until
                // OnFlameUpdated.
                _isFlameUpdated |= panelUiConfig.FlamesAmount > _panelUiConfig.FlamesAmount;
                if (_isFlameUpdated) {
                    // While the flag is set every update adds its difference, so flames 3 to 5 add
                    // 2, a following 5 to 5 adds 0, and a drop from 5 to 4 subtracts 1.
                    _flameUpdateCount += panelUiConfig.FlamesAmount - _panelUiConfig.FlamesAmount;
                    // True when this update changed IsPostponed compared with the previous config,
                    // and only recomputed while a flame update is pending.
                    _isMissionPostponed = _panelUiConfig.IsPostponed != panelUiConfig.IsPostponed;
                }
                _panelUiConfig = panelUiConfig;
                // Raised after the new config is stored, so handlers reading
                // StoriesMissionPanelUiConfig see the new value.
                PanelUiConfigUpdated(_panelUiConfig);
            } else {
                _panelUiConfig = panelUiConfig;
            }
        }

        public void UpdateSlotState(StoriesMissionSlotState slotState) {
            if (_slotState != null) {
                // Raised before the new state is stored, so a handler reading SlotState still sees
                // the previous state.
                SlotStateUpdated(slotState);
            }
            _slotState = slotState;
        }

        /// <summary>
        /// Flame flag, flame count and postponed flag are kept, so a pending flame update survives
        /// a reset.
        /// </summary>
        public void Reset() {
            _missionConfig = null;
            _panelUiConfig = null;
            _slotState = null;
        }

        public void OnFlameUpdated() {
            // The postponed flag is left as it is.
            _flameUpdateCount = 0;
            _isFlameUpdated = false;
        }
    }
}
