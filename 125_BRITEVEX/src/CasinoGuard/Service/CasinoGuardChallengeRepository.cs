/*
 * Holds the one running challenge model and raises ModelUpdated with it after every change made
 * through its methods, so listeners see the state after the change. Reads and field updates are
 * delegated to the model itself. The repository only adds the notification and lets
 * SetChallengeModel swap the whole model.
 */
using System;
using BRITEVEX.CasinoGuard.Model;

namespace BRITEVEX.CasinoGuard.Service
{
    public class CasinoGuardChallengeRepository
    {
        private CasinoGuardChallengeModel _runningChallengeModel;

        /// <summary>
        /// The event starts with an empty delegate, so it can be raised with no subscribers and
        /// without a null check.
        /// </summary>
        public event Action<CasinoGuardChallengeModel> ModelUpdated = delegate { };

        public CasinoGuardChallengeRepository(CasinoGuardChallengeModel challengeModel)
        {
            _runningChallengeModel = challengeModel;
        }

        public CasinoGuardChallengeModel ChallengeModel => _runningChallengeModel;

        public void SetChallengeModel(CasinoGuardChallengeModel model)
        {
            _runningChallengeModel = model;
            ModelUpdated(ChallengeModel);
        }

        /// <summary>
        /// This delegates to the current model, so the model must be non-null before this method
        /// and the Update methods are called.
        /// </summary>
        public bool TryGetRaidUpdateModel(out CasinoGuardRaidUpdatesModel updatesModel)
        {
            return _runningChallengeModel.TryGetRaidUpdateModel(out updatesModel);
        }

        public void UpdateProgress(CasinoGuardProgressModel progressDto)
        {
            _runningChallengeModel.UpdateProgress(progressDto);
            ModelUpdated(ChallengeModel);
        }

        public void UpdateRewards(CasinoGuardRewardModel[] newRewards)
        {
            _runningChallengeModel.UpdateRewards(newRewards);
            ModelUpdated(ChallengeModel);
        }

        public void UpdateBoosterSpins(int boosterSpinCount)
        {
            _runningChallengeModel.UpdateBoosterSpins(boosterSpinCount);
            ModelUpdated(ChallengeModel);
        }

        /// <summary>
        /// Applies both raid effects, consuming jars first and then recording the last seen raid
        /// index, and raises a single ModelUpdated for the pair.
        /// </summary>
        public void UpdateWithRaid(int jarsUsed, int lastRaidIndexSeen)
        {
            _runningChallengeModel.ConsumeJar(jarsUsed);
            _runningChallengeModel.UpdateLastSeenRaidIndex(lastRaidIndexSeen);
            ModelUpdated(ChallengeModel);
        }
    }
}
