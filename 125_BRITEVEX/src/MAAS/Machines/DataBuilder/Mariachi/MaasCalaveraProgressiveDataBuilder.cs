/*
 * Builds a per-spin message for progressive 0 with the current progress, the items left to the
 * next checkpoint and whether a checkpoint was just crossed. OnInitialize caches the sorted
 * checkpoint scores from the start-game triggers. Each Build call then reads the reset value, the
 * state and the delta from the spin response and compares both the old and the new progress
 * against that cache. The result is kept in a static field, so every instance shares the last
 * message built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.MAAS.Machines.DataBuilder.Mariachi
{
    public class MaasCalaveraProgressiveDataBuilder : IArtBuilder
    {
        public const int ProgressiveId = 0;
        /// <summary>
        /// Static, so this holds the latest message across all instances; Build returns it right
        /// after overwriting it.
        /// </summary>
        private static IDataMessage _msg;
        /// <summary>
        /// Ascending, distinct checkpoint scores; CalculateNextCheckpoint depends on this order.
        /// </summary>
        private List<int> _startGameCheckpointsInfo;

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
            _startGameCheckpointsInfo = GetCheckpointsInfoByProgresiveId(startGameResponse.FeaturesTrigger, ProgressiveId);
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            CreateProgressiveModelDto(ProgressiveId, response);
            return _msg;
        }
        
        public IDataMessage CreateProgressiveModelDto(int progressiveId, SpinResponseEx currentResponse)
        {
            // Falls back to the spin response's triggers when start-game data gave no checkpoints,
            // so a later spin can still fill the cache.
            if (_startGameCheckpointsInfo == null || !_startGameCheckpointsInfo.Any())
            {
                _startGameCheckpointsInfo = GetCheckpointsInfoByProgresiveId(currentResponse.FeaturesTrigger,
                    ProgressiveId);
            }

            // Takes progressResetFrom from the first PROGRESS_RESET value that targets progressive
            // 0, or 0 when there is none.
            int progressReset = currentResponse.FeaturesTrigger
                .ByWinType(GameNRE.Model.FeaturesType.PROGRESS_RESET)
                .ByTargetIds(new[] { ProgressiveId })
                .GetProgressResetValues()
                .FirstOrDefault()?.progressResetFrom ?? 0;
            var currentProgress = 0;
            try
            {
                // A non-zero reset value takes priority over the reported state. If reading the
                // state throws, currentProgress stays 0.
                currentProgress = progressReset != 0
                    ? progressReset
                    : currentResponse.Progressive.GetProgressState(progressiveId);
            }
            catch (Exception)
            {
            }
          
            // Progress before this spin: the current progress minus this spin's delta.
            var deltaProgress = currentProgress - currentResponse.Progressive.GetProgressDelta(progressiveId);
            int nextCheckpoint = CalculateNextCheckpoint(currentProgress);
            int prevCheckpoint = CalculateNextCheckpoint(deltaProgress);
            // -1 means the progress is past every checkpoint, and -1 passes through unchanged. For
            // example, with checkpoints [10,20,30] and progress 22, the next checkpoint is 30 and
            // 8 items are left.
            var itemsLeft = nextCheckpoint == -1 ? nextCheckpoint : nextCheckpoint - currentProgress;
            // Crossing a checkpoint changes the next target. With checkpoints [10,20,30], progress
            // 22 and delta 5, the earlier progress is 17, whose next checkpoint is 20, while 22
            // gives 30, so this is true.
            bool isCheckpointJustReached = prevCheckpoint != nextCheckpoint;

            _msg = new Message(new Dictionary<string, object>
                { 
                    {"CurrentProgress", currentProgress},
                    {"ItemsLeftToNextCheckpoint", itemsLeft},
                    {"IsCheckpointJustReached", isCheckpointJustReached}
                }
            );
            return _msg;
        }
        
        private static List<int> GetCheckpointsInfoByProgresiveId(GameNRE.Model.NreFeaturesTrigger[] configTriggers, int progressiveId)
        {
            var tempCheckpoints = new List<int>();
            foreach (var checkpoint in configTriggers
                .ByTrigger("PROGRESSIVE_FEATURE", progressiveId)
                .ByTargetType("USER")
                .GetCheckpointValues())
            {
                var score = checkpoint.coordinate;
                // Skips scores already collected, so repeated coordinates count once.
                if (tempCheckpoints.IndexOf(score) == -1)
                {
                    tempCheckpoints.Add(score);
                }
            }
            tempCheckpoints.Sort();
            return tempCheckpoints;
        }
        
        /// <summary>
        /// Returns the first checkpoint strictly greater than the progress, or -1. Progress equal
        /// to a checkpoint counts as reached: with 20 in [10,20,30], the result is 30.
        /// </summary>
        private int CalculateNextCheckpoint(int currentProgress)
        {
            for (int i = 0; i < _startGameCheckpointsInfo.Count; i++)
            {
                if (currentProgress < _startGameCheckpointsInfo[i])
                {
                    return _startGameCheckpointsInfo[i];
                }
            }
            return -1;
        }
    }
}
