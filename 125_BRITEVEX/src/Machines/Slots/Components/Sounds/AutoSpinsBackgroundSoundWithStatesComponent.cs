/*
 * Runs the "reels_spin" background loop during auto-spins. It ends or restarts the loop on
 * restore, when an icon sound plays and around in-spin bonus games, and it holds or releases the
 * loop around free spins. The bonus-game hooks are event-bus subscriptions made in OnInitialize
 * and disposed in OnDispose, so they stay live until OnDispose runs.
 */
using System;
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;
using Core.Controllers.Infra.Events;
using EventBus;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.LoopSoundFade;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    public class AutoSpinsBackgroundSoundWithStatesComponent : FreeSpinsSoundWithStatesComponent
    {
        protected readonly IEventBusSubscriber Subscriber;
        
        /// <summary>
        /// Keeps every bus subscription so OnDispose can dispose them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        
        public AutoSpinsBackgroundSoundWithStatesComponent(IEventBusSubscriber subscriber)
        {
            Subscriber = subscriber;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Replaces the base free-spin hook. The sound is held just before free spins stop and
        /// released when they start, each only while auto-spins are on.
        /// </summary>
        protected override void SubscribeHoldActionOnFreeSpins()
        {
            GameEnvironment.SlotState.BeforeStopFreeSpins += (_) => SoundHoldOnAutoSpins();
            GameEnvironment.SlotState.StartFreeSpins += (_) => SoundReleaseOnAutoSpins();
        }
        
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Subscribes after base initialization. Both handlers act only for bonuses launched
            // in-spin during auto-spins.
            _subscriptions.Add(Subscriber.Subscribe<BonusGameData>(
                "BRITEVEX.BonusGame", "BonusGameStarted", OnStartBonusGame));
            _subscriptions.Add(Subscriber.Subscribe<BonusGameData>(
                "BRITEVEX.BonusGame", "BonusGameEnded", OnEndBonusGame));
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            // Clearing after disposing keeps a second dispose from touching the same handles
            // again.
            _subscriptions.Clear();
            base.OnDispose();
        }

        protected override void RestoreBackgroundSound()
        {
            // Free spins take priority. If free spins are on, the loop ends even when auto-spins
            // are also on. Otherwise it restarts only during auto-spins, and in any other state
            // nothing changes.
            if (GameEnvironment.SlotState.IsFreespins)
                EndBgSound();
            else if (GameEnvironment.SlotState.IsAutospins)
                StartBgSound();
        }

        protected override void PlayIconSound()
        {
            // Outside auto-spins an icon sound leaves the background loop untouched.
            if (GameEnvironment.SlotState.IsAutospins)
            {
                EndBgSound();
            }
        }

        protected override string GetBgSoundObjectId()
        {
            return "reels_spin";
        }

        protected virtual void SoundHoldOnAutoSpins()
        {
            if (GameEnvironment.SlotState.IsAutospins)
            {
                _soundHoldAction.Hold();
            }
        }

        protected virtual void SoundReleaseOnAutoSpins()
        {
            if (GameEnvironment.SlotState.IsAutospins)
            {
                _soundHoldAction.Release();
            }
        }

        private void OnStartBonusGame(BonusGameData bonusGameData)
        {
            // An in-spin bonus during auto-spins silences the loop, and OnEndBonusGame restarts it
            // under the same condition. Other launch modes leave the loop alone.
            if (bonusGameData.LaunchMode == BonusLaunchModes.InSpin && GameEnvironment.SlotState.IsAutospins)
            {
                EndBgSound();
            }
        }

        private void OnEndBonusGame(BonusGameData bonusGameData)
        {
            if (bonusGameData.LaunchMode == BonusLaunchModes.InSpin && GameEnvironment.SlotState.IsAutospins)
            {
                StartBgSound();
            }
        }
    }
}
