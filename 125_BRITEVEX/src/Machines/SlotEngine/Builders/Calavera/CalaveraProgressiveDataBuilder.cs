/*
 * Computes progress toward the next checkpoint of progressive 0 after each spin and wraps it in a
 * message. OnInitialize reads the checkpoint coordinates from the start-game triggers into a
 * sorted list. Build needs that list, so it must run after OnInitialize. It derives the current
 * progress, the items left and whether a checkpoint was just crossed, then stores the message in a
 * static field before returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using NGC_to_NRE_facad.ApiCommunication;
using NGC_to_NRE_facad.ApiCommunication.ClientModels;
using NGC_to_NRE_facad.Features.Receivable;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Configs;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.Configs.FeaturesTrigger;
using BRITEVEX.Machines.SlotEngine.Configs.FeaturesTrigger.Environment;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.Machines.SlotEngine.Builders.Calavera
{
    public class CalaveraProgressiveDataBuilder : IArtBuilder
    {
        public const int ProgressiveId = 0;


        /// <summary>
        /// Static, so every instance shares and overwrites the same last message.
        /// </summary>
        private static IDataMessage _msg;
        private List<int> _startGameCheckpointsInfo;

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
            _startGameCheckpointsInfo = GetCheckpointsInfoByProgresiveId(startGameResponse.ConfigTriggers, ProgressiveId);
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            CreateProgressiveModelDto(ProgressiveId, response);

            return _msg;
        }

        /// <summary>
        /// Example with checkpoints [5, 10, 20]: state 12 and delta 3 give previous progress 9. The
        /// next checkpoints are then 20 and 10, so items left is 8 and the flag is true. Past the
        /// last checkpoint both lookups return -1, so items left is -1 and the flag is false.
        /// </summary>
        public IDataMessage CreateProgressiveModelDto(int progressiveId, SpinResponseEx currentResponse)
        {
            int progressResetFrom = currentResponse.FeaturesTrigger
                .ByWinType(FeaturesType.PROGRESSIVE_RESET)
                .ByTargetIds(ProgressiveId)
                .GetProgressResetValues()
                .FirstOrDefault()?.progressResetFrom ?? 0;

            // A nonzero progressResetFrom from a reset trigger replaces the stored state. Zero,
            // including the case of no trigger, falls back to the state.
            int currentProgress = progressResetFrom != 0 
                ? progressResetFrom 
                : currentResponse.Progressive.GetProgressState(progressiveId);
            
            int progressFromPrevSpin = currentProgress - currentResponse.Progressive.GetProgressDelta(progressiveId);

            int nextCheckpoint = CalculateNextCheckpoint(currentProgress);
            int nextCheckpointFromPrevSpin = CalculateNextCheckpoint(progressFromPrevSpin);

            int itemsLeftToNextCheckpoint = nextCheckpoint == -1 ? nextCheckpoint : nextCheckpoint - currentProgress;
            bool isCheckpointJustReached = !(nextCheckpointFromPrevSpin == nextCheckpoint);

            _msg = new Message(new Dictionary<string, object>
            {
                { "CurrentProgress", currentProgress},
                { "ItemsLeftToNextCheckpoint", itemsLeftToNextCheckpoint},
                { "IsCheckpointJustReached", isCheckpointJustReached}
            });
            return _msg;
        }

        /// <summary>
        /// Repeated coordinates are kept once and the list is sorted ascending, so
        /// CalculateNextCheckpoint can return the first value above the progress. Coordinates 10,
        /// 5, 10 give [5, 10].
        /// </summary>
        private static List<int> GetCheckpointsInfoByProgresiveId(NreFeaturesTrigger[] configTriggers, int progressiveId)
        {
            var checkpoints = new List<int>();

            var checkpointValues = configTriggers
                .ByTrigger("PROGRESSIVE_FEATURE", progressiveId)
                .ByTargetType("USER")
                .GetCheckpointValues();

            foreach (NreCheckpointInfo info in checkpointValues)
            {
                int coordinatePos = info.coordinate;

                if (checkpoints.IndexOf(coordinatePos) == -1)
                {
                    checkpoints.Add(coordinatePos);
                }
            }

            checkpoints.Sort();

            return checkpoints;
        }

        /// <summary>
        /// Returns -1 when no checkpoint is greater. Progress equal to a checkpoint counts as
        /// reached, so progress 10 with [5, 10, 20] yields 20.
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
