/*
 * Reads stage reward and next-stage reward from a chips push payload. It expects "stageWin" to
 * hold an object array of dictionaries. Each entry holding "stageReward" or "nextStageReward"
 * overwrites the field, so the last entry wins. A null payload, a missing "stageWin" or a missing
 * key leaves the value at 0.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.TrillionaireFactory.JackpotStageDto
{
    public class StageDataRewardMassageDto
    {
        public double Reward;
        public double NextReward;

        public StageDataRewardMassageDto(Dictionary<string, object> data)
        {
            Deserialize(data);
        }
        
        private void Deserialize(Dictionary<string, object> data)
        {
            if (data != null && data.ContainsKey("stageWin"))
            {
                foreach (Dictionary<string,object> dictionary in (object[]) data["stageWin"])
                {
                    if (dictionary.ContainsKey("stageReward"))
                    {
                        Reward = Convert.ToDouble(dictionary["stageReward"]);
                    }

                    if (dictionary.ContainsKey("nextStageReward"))
                    {
                        NextReward = Convert.ToDouble(dictionary["nextStageReward"]);
                    }
                }
            }
        }
    }
}
