/*
 * Extends the autospin session so that bonus games reported by bonus-game detectors count as
 * entering a bonus. Each detection whose BonusGameData has a non-empty Guid goes through
 * BonusOnEntered, which finishes a pending stop or ends an until-bonus session. Detectors are
 * subscribed in the constructor and unsubscribed on dispose.
 */
using System.Collections.Generic;
using EventBus;
using BonusGame.Api.Model.Dto;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Analytics;
using System;

namespace BRITEVEX.Machines.Slots.Components.Autospins
{
    class AutospinUntilExternalBonusComponent : AutospinComponent
    {
        private readonly IEnumerable<IBonusGameDetector> _bonusGameDetectors;

        public AutospinUntilExternalBonusComponent(MachinesEventAggregator machinesEventAggregator,
            RenvatraAnalytics analytics, IEnumerable<IBonusGameDetector> bonusGameDetectors) : base(machinesEventAggregator, analytics)
        {
            _bonusGameDetectors = bonusGameDetectors;

            foreach (var bonusGameDetector in _bonusGameDetectors)
            {
                bonusGameDetector.BonusGameDetected += BonusGameDetectorOnBonusGameDetected;
            }
        }

        /// <summary>The icon a machine names as its bonus icon (488's Configure sets it); stored only: nothing reads it.</summary>
        public int BonusIcon { get; set; }

        void BonusGameDetectorOnBonusGameDetected(BonusGameData bonusGameData)
        {
            // Detections without a Guid are ignored, so they never stop a session.
            if (!String.IsNullOrEmpty(bonusGameData.Guid))
            {
                this.BonusOnEntered();
            }
        }

        protected override void OnDispose()
        {
            foreach (var bonusGameDetector in _bonusGameDetectors)
            {
                bonusGameDetector.BonusGameDetected -= BonusGameDetectorOnBonusGameDetected;
            }
            // Base disposal runs last and logs QuitTheMachine if autospins are still on.
            base.OnDispose();
        }
    }
}
