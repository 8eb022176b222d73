/*
 * Keeps two pairs of looping sounds, background and general win, one pair for regular spins and
 * one for free spins. It drives them by posting state machine events to scene nodes found by name
 * at initialization, and most helpers pick the free-spin or regular node from
 * SlotState.IsFreespins at the moment of the call. On start the background plays at full volume
 * and the win sound starts silent. A win line lowers the background and plays the win sound, and
 * the next request restores full volume. Free spins swap to the free-spin pair, and the regular
 * pair resumes only when the end-of-free-spins popup closes.
 */
using BRITEVEX.Machines.Slots.Apperance;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.LowOnWinLines;
using BRITEVEX.Machines.Slots.Games.Common.States;
using Core.Controllers.Infra;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Slots.Games.Game352.Slot.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Networking.Model;
using StateMachine = BRITEVEX.Machines.Networking.State.StateMachine;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class SeparateLowOnWinLinesBgSoundsComponent : SlotComponentBase
    {
        private ControlNode _regularSpinsBgSoundObject;
        private ControlNode _freeSpinsBgSoundObject;
        private ControlNode _regularSpinsGeneralWinSoundObject;
        private ControlNode _freeSpinsGeneralWinSoundObject;

        /// <summary>
        /// Set by a win line sound event and cleared on every entry to BeginMakeRequest, so the
        /// volume is raised back at most once per request.
        /// </summary>
        private bool _isWinLinesPlayed;

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Lookups happen once here and the nodes are reused for the component's lifetime, so
            // they must already exist in the root scene when it initializes.
            _regularSpinsBgSoundObject = GameEnvironment.RootScene.BfSearch<ControlNode>("reels_spin");
            _freeSpinsBgSoundObject = GameEnvironment.RootScene.BfSearch<ControlNode>("reels_free_spin");
            _regularSpinsGeneralWinSoundObject = GameEnvironment.RootScene.BfSearch<ControlNode>("general_win");
            _freeSpinsGeneralWinSoundObject = GameEnvironment.RootScene.BfSearch<ControlNode>("general_win_fs");

            StateMachine.BeginMakeRequest.Entering += BeginMakeRequestOnEntering;
            
            GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.BeforeStopFreeSpins += OnEndFreeSpins;
        }

        protected override void OnDispose()
        {
            StateMachine.BeginMakeRequest.Entering -= BeginMakeRequestOnEntering;

            GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.BeforeStopFreeSpins -= OnEndFreeSpins;

            base.OnDispose();
        }

        private void BeginMakeRequestOnEntering()
        {
            // Raises the background from half to full only if it was lowered since the previous
            // request; otherwise no volume event is posted.
            if (_isWinLinesPlayed)
            {
                SetBgSoundHalfToFullVol();
            }
            _isWinLinesPlayed = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            PlayBgSoundFullVol();
            StartZeroVolWinSound();
        }

        /// <summary>
        /// Stops only the pair matching IsFreespins when it runs; the other pair is left as it is.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();
            StopBgSound();
            StopWinSound();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is WinLineSoundEvent)
            {
                _isWinLinesPlayed = true;
                SetBgSoundFullToHalfVol();
                StartTempPlayWinSound();
                return false;
            }
            if (e is EndFreespinPopupClosedEvent)
            {
                OnEndFreespinPopupClosed();
                return false;
            }
            return base.HandleEvent(e);
        }

        private void OnStartFreeSpins(SpinResponseEx r)
        {
            // Nodes are named here rather than picked by IsFreespins, so this swap does not depend
            // on when that flag changes.
            StopBgSound(_regularSpinsBgSoundObject);
            PlayBgSoundFullVol(_freeSpinsBgSoundObject);
            StopWinSound(_regularSpinsGeneralWinSoundObject);
            StartZeroVolWinSound(_freeSpinsGeneralWinSoundObject);
        }

        private void OnEndFreeSpins(SpinResponseEx r)
        {
            // Only the free-spin pair is stopped here; the regular pair stays silent until
            // OnEndFreespinPopupClosed starts it again.
            StopBgSound(_freeSpinsBgSoundObject);
            StopWinSound(_freeSpinsGeneralWinSoundObject);
        }

        private void OnEndFreespinPopupClosed()
        {
            PlayBgSoundFullVol(_regularSpinsBgSoundObject);
            StartZeroVolWinSound(_regularSpinsGeneralWinSoundObject);
        }
        
        private void StopBgSound()
        {
            StopBgSound(GameEnvironment.SlotState.IsFreespins ? _freeSpinsBgSoundObject : _regularSpinsBgSoundObject);
        }

        private void StopAnotherBgSound()
        {
            StopBgSound(GameEnvironment.SlotState.IsFreespins ? _regularSpinsBgSoundObject : _freeSpinsBgSoundObject);
        }

        private void StopBgSound(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent("stop_sound");
        }

        private void PlayBgSoundFullVol()
        {
            PlayBgSoundFullVol(GameEnvironment.SlotState.IsFreespins ? _freeSpinsBgSoundObject : _regularSpinsBgSoundObject);
        }

        private void PlayBgSoundFullVol(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent("sound_100");
        }

        /// <summary>
        /// Lowering and restoring are separate one-way events, "sound_100to50" and "sound_50to100",
        /// so each lowering needs a matching raise, and _isWinLinesPlayed pairs them.
        /// </summary>
        private void SetBgSoundFullToHalfVol()
        {
            SetBgSoundFullToHalfVol(GameEnvironment.SlotState.IsFreespins ? _freeSpinsBgSoundObject : _regularSpinsBgSoundObject);
        }

        private void SetBgSoundFullToHalfVol(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent("sound_100to50");
        }

        private void SetBgSoundHalfToFullVol()
        {
            SetBgSoundHalfToFullVol(GameEnvironment.SlotState.IsFreespins ? _freeSpinsBgSoundObject : _regularSpinsBgSoundObject);
        }

        private void SetBgSoundHalfToFullVol(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent("sound_50to100");
        }

        private void StartZeroVolWinSound()
        {
            StartZeroVolWinSound(GameEnvironment.SlotState.IsFreespins ? _freeSpinsGeneralWinSoundObject : _regularSpinsGeneralWinSoundObject);
        }

        private void StartZeroVolWinSound(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent(PearlISlandConstants.StartZeroVolWinSoundState);
        }

        private void StartTempPlayWinSound()
        {
            StartTempPlayWinSound(GameEnvironment.SlotState.IsFreespins ? _freeSpinsGeneralWinSoundObject : _regularSpinsGeneralWinSoundObject);
        }

        private void StartTempPlayWinSound(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent("sound_win");
        }

        private void StopWinSound()
        {
            StopWinSound(GameEnvironment.SlotState.IsFreespins ? _freeSpinsGeneralWinSoundObject : _regularSpinsGeneralWinSoundObject);
        }

        private void StopWinSound(ControlNode soundObject)
        {
            soundObject.PostStateMachineEvent("stop_sound");
        }
    }
}
