/*
 * Copies a server progressive state and its checkpoints into read-only objects for the progressive
 * feature. Both constructors build the checkpoint list through GetCheckpointInfos. The second
 * constructor takes id, progress and size from its arguments, but still reads the checkpoints from
 * the passed state.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.ProgressiveStates
{
    public class ProgressiveStateFeatureInfo
    {
        public readonly int Id;
        public readonly int CurrentProgress;
        public readonly int ProgressiveSize;
        public readonly CheckPointInfo[] CheckPointInfos;

        public ProgressiveStateFeatureInfo(NreProgressiveState nreProgressiveState)
        {
            Id = nreProgressiveState.id;
            CurrentProgress = nreProgressiveState.currentProgress;
            ProgressiveSize = nreProgressiveState.progressiveSize;
            CheckPointInfos = GetCheckpointInfos(nreProgressiveState.checkpoints);
        }

        /// <summary>
        /// Returns null, not an empty array, when checkpoints is null, so readers of
        /// CheckPointInfos must check for null. An empty input array gives an empty result.
        /// </summary>
        private CheckPointInfo[] GetCheckpointInfos(NreCheckpoint[] checkpoints)
        {
            if (checkpoints != null)
            {
                var infos = new List<CheckPointInfo>(checkpoints.Length);
                for (int i = 0; i < checkpoints.Length; i++)
                {
                    infos.Add(new CheckPointInfo(checkpoints[i]));
                }
                return infos.ToArray();
            }
            return null;
        }

        /// <summary>
        /// The given id, progress and size replace the state's own values. nreProgressiveState must
        /// still be non-null because its checkpoints are read.
        /// </summary>
        public ProgressiveStateFeatureInfo(int id, int currentProgress, int progressiveSize, NreProgressiveState nreProgressiveState)
        {
            Id = id;
            CurrentProgress = currentProgress;
            ProgressiveSize = progressiveSize;
            CheckPointInfos = GetCheckpointInfos(nreProgressiveState.checkpoints);
        }
    }

    public class CheckPointInfo
    {
        public readonly int ProgressStep;
        public readonly string Value;
        public readonly string WinType;

        public CheckPointInfo(NreCheckpoint nreCheckpoint)
        {
            // ProgressStep comes from the checkpoint's coordinate field.
            ProgressStep = nreCheckpoint.coordinate;
            Value = nreCheckpoint.value;
            WinType = nreCheckpoint.winType;
        }
    }
}
