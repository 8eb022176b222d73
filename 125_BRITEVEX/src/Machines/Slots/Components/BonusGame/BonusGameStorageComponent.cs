/*
 * Keeps the bonus games found by detectors in a first-in first-out queue for the manager. The
 * constructor hooks every detector's BonusGameDetected event, and each detection is queued. A
 * detection with a guid is also announced to the mini game service. The manager drains the queue
 * through HasBonusGames, DequeueBonusGameData and GetByGameType, and OnDispose unhooks the
 * detectors.
 */
using BonusGame.Api.Model.Dto;
using EventBus;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Utils.Network;
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;

namespace BRITEVEX.Machines.Slots.Components.BonusGame
{
    public class BonusGameStorageComponent : SlotComponentBase, IBonusGameStorage
    {
        private Queue<BonusGameData> _bonusGames = new Queue<BonusGameData>();
        private readonly IEventBusPublisher _publisher;
        private readonly IEnumerable<IBonusGameDetector> _bonusGameDetectors;

        public BonusGameStorageComponent(IEnumerable<IBonusGameDetector> bonusGameDetectors, IEventBusPublisher publisher)
        {
            _publisher = publisher;
            _bonusGameDetectors = bonusGameDetectors;
            foreach (var bonusGameDetector in _bonusGameDetectors)
            {
                bonusGameDetector.BonusGameDetected += BonusGameDetectorOnBonusGameDetected;
            }
        }

        public bool HasBonusGames => _bonusGames.Count > 0;

        public BonusGameData DequeueBonusGameData()
        {
            // Queue.Dequeue throws InvalidOperationException on an empty queue, so callers check
            // HasBonusGames first.
            return _bonusGames.Dequeue();
        }

        public BonusGameData GetByGameType(string gameType)
        {
            // Matches Type by exact, case-sensitive string equality and takes only the first
            // match. For example, with [A(x), B(y), C(x)], GetByGameType("x") returns A and leaves
            // [B, C], with their order kept by the rebuild below.
            var currentBonusGame = _bonusGames.FirstOrDefault(bonusGame => bonusGame.Type == gameType);
            if (currentBonusGame == null) return null;

            // Remove it from the queue
            _bonusGames = new Queue<BonusGameData>(_bonusGames.Where(game => !ReferenceEquals(game, currentBonusGame)));
                
            return currentBonusGame;
        }

        protected override void OnDispose()
        {
            foreach (var bonusGameDetector in _bonusGameDetectors)
            {
                bonusGameDetector.BonusGameDetected -= BonusGameDetectorOnBonusGameDetected;
            }

            base.OnDispose();
        }

        private void BonusGameDetectorOnBonusGameDetected(BonusGameData bonusGameData)
        {
            // Every detection is queued, with or without a guid.
            _bonusGames.Enqueue(bonusGameData);

            // Only detections that carry a guid are announced, with that guid as the payload.
            if (!string.IsNullOrEmpty(bonusGameData.Guid))
            {
                _publisher.Publish("BRITEVEX.MiniGameService", "HasModuleMiniGame", bonusGameData.Guid);
            }
        }
    }
}
