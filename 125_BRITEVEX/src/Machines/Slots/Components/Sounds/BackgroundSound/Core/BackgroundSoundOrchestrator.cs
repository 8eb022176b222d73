/*
 * Turns named sound triggers into actions on the background sound. Spin and stop triggers ask
 * BackgroundSoundLogic for a config key and run the matching SoundActionConfig on the current
 * player. Lock triggers pause the sound and later resume it through SoundManager.
 * SetAutoSpinInformation must be called before Initialize or a spin trigger, because
 * CreateIdentifier reads the autospin status. Initialize must run before any lock or stop trigger,
 * since those read the current player's state.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra.Interfaces;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core
{
    public sealed class BackgroundSoundOrchestrator : System.IDisposable
    {
        private readonly SoundManager _soundManager;
        private BackgroundSoundLogic _backgroundSoundLogic;
        private readonly Dictionary<string, SoundActionConfig> _config;
        private IAutoSpinGetStatus _autoSpin;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BackgroundSoundOrchestrator));
        /// <summary>
        /// Keys locked through DoActionLockedByKey. A repeated lock of the same key is ignored
        /// until that key is unlocked.
        /// </summary>
        private HashSet<string> _lockByKeys = new HashSet<string>();

        public BackgroundSoundOrchestrator(
            SoundManager soundManager,
            Dictionary<string, SoundActionConfig> config)
        {
            _soundManager = soundManager;
            _config = config;
            _backgroundSoundLogic = new BackgroundSoundLogic();
        }

        public void SetManageableFeatureProvider(Games.Common.ExtendedStateMachine.Contracts.IFeatureAvailabilityByIdProvider featureAvailabilityByIdProvider)
            => _backgroundSoundLogic.SetManageableFeatureProvider(featureAvailabilityByIdProvider);

        public void SetAutoSpinInformation(IAutoSpinGetStatus autoSpin)
        {
            _autoSpin = autoSpin;
            _backgroundSoundLogic.SetAutoSpinInformation(autoSpin);
        }

        public void UpdateFeatureDto(FeaturesEventDto featuresEventDto)
        {
            _backgroundSoundLogic.UpdateFeatureDto(featuresEventDto);
        }

        public void Initialize(SpinResponseEx response)
        {
            var identifier = CreateIdentifier(response, _autoSpin);
            _soundManager.Initialize(identifier, response);
        }

        /// <summary>
        /// Disposes both SoundPlayer wrappers held by the manager.
        /// </summary>
        public void Dispose()
        {
            _soundManager.Dispose();
        }

        public void DoActionLockedByKey(SpinResponseEx currentResponse, string key)
        {
            if (_lockByKeys.Contains(key)) return;
            _lockByKeys.Add(key);

            _soundManager.Lock(key);
            Log.Info($"Lock key:{key} all keys{string.Join(",", _lockByKeys)}");
        }

        public void DoActionUnlockedByKey(SpinResponseEx currentResponse, string key)
        {
            // Forwarded even for a key never locked here; SoundManager then only records false for
            // it.
            _lockByKeys.Remove(key);

            _soundManager.Unlock(key);
            Log.Info($"Unlock key:{key} all keys{string.Join(",", _lockByKeys)}");
        }

        /// <summary>
        /// Trigger names not matched below are ignored. mustBeStop only reaches the stop key
        /// selection.
        /// </summary>
        public void DoAction(string triggerName, SpinResponseEx response, bool mustBeStop = false)
        {
            if (triggerName == BackgroundSoundConstants.TriggerSpinId)
            {
                SpinAction(response);
            }
            else if (triggerName == BackgroundSoundConstants.TriggerStopId)
            {
                StopAction(response, mustBeStop);
            }
            else if (triggerName == BackgroundSoundConstants.TriggerGlobalContextLockedId)
            {
                // This fixed key is not kept in _lockByKeys, so every locked trigger calls Lock
                // again. It shares SoundManager's restore records with the named keys.
                _soundManager.Lock("GlobalContextLocked");
            }
            else if (triggerName == BackgroundSoundConstants.TriggerGlobalContextUnlockedId)
            {
                _soundManager.Unlock("GlobalContextLocked");
            }
        }

        private Identifier CreateIdentifier(SpinResponseEx response, IAutoSpinGetStatus autoSpin)
        {
            // 0 when the next spin is regular and 1 otherwise, cast to SpinType.
            var spinType = response.Spin.NextSpinWillBeRegular ? 0 : 1;
            var isRespin = response.Respin.WasRespin;
            return
                new Identifier(
                    (SpinType) spinType
                    , autoSpin.IsAutospins
                    , isRespin
                    , response.FreeSpinModeId
                );
        }

        private void StopAction(SpinResponseEx response, bool mustBeStop = false)
        {
            var key = _backgroundSoundLogic.GetStopActionKey(response, mustBeStop);

            // An unknown key, or a Play or Empty entry in the switch below, leaves the sound
            // unchanged.
            if (_config.ContainsKey(key).IsFalse()) return;
            var actionData = _config[key];
            switch (actionData.SoundActionType)
            {
                case SoundActionType.Pause:
                    // Pause and Stop fade to silence over Duration milliseconds before pausing or
                    // stopping. Pause does nothing unless the sound is playing.
                    _soundManager.Player.Pause(actionData.SoundActionData.Duration);
                    break;
                case SoundActionType.Stop:
                    _soundManager.Player.Stop(actionData.SoundActionData.Duration);
                    break;
                case SoundActionType.ChangeVolume:
                    _soundManager.Player.ChangeVolume(
                        actionData.SoundActionData.ChangeVolumeData.Value
                        , actionData.SoundActionData.ChangeVolumeData.Duration
                    );
                    break;
            }
        }

        private void SpinAction(SpinResponseEx response)
        {
            var key = _backgroundSoundLogic.GetSpinActionKey(response);
            
            // A missing key returns before the player switch, so the previous sound keeps playing.
            if (_config.ContainsKey(key).IsFalse()) return;
            var identifier = CreateIdentifier(response, _autoSpin);
            // May switch to another player for the new identifier. The old sound is stopped at
            // once, since no stop duration is passed.
            _soundManager.TrySwichSoundPlayer(identifier, response);
            var actionData = _config[key];
            // Example: with the default table, a spin key plays in a loop, resuming a paused sound
            // and fading the volume from its current level to 1 over 500 ms.
            if (actionData.SoundActionType == SoundActionType.Play)
            {
                _soundManager.Player.Play(
                    actionData.SoundActionData.PlaySoundData.IsSoundLooping
                    , actionData.SoundActionData.PlaySoundData.Duration
                    , actionData.SoundActionData.PlaySoundData.ShouldPlayForStart
                );
            }
        }
    }
}
