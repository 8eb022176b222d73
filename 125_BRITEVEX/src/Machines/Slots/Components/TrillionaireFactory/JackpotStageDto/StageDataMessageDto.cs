/*
 * Reads stage level and progress from a chips push payload. It expects "stageData" to hold an
 * object array of dictionaries. Each entry that has "level" or "progress" overwrites the field, so
 * the last entry wins. A null payload, a missing "stageData" or a missing key leaves the field at
 * 0, which JackpotStageComponent logs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRITEVEX.ContributiveBonus.Api;

namespace BRITEVEX.Machines.Slots.Components.TrillionaireFactory.JackpotStageDto
{
    public class StageDataMessageDto
    {
        public int Level;
        public double Progress;

        public StageDataMessageDto(Dictionary<string, object> data)
        {
            Deserialize(data);
        }

        private void Deserialize(Dictionary<string, object> data)
        {
            if (data != null && data.ContainsKey( "stageData"))
            {
                foreach (Dictionary<string,object> dictionary in (object[]) data["stageData"])
                {
                    if (dictionary.ContainsKey("level"))
                    {
                        Level = Convert.ToInt32(dictionary["level"]);
                    }

                    if (dictionary.ContainsKey("progress"))
                    {
                        Progress = Convert.ToDouble(dictionary["progress"]);
                    }
                }
            }
        }
    }
}
