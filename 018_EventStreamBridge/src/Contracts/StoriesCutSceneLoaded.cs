/*
 * Reads the six fields of a cut-scene loaded notification; Time, MachineId and ChapterIndex must
 * be boxed ints and the other three strings, and the stories controller turns each into a string
 * before logging.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class StoriesCutSceneLoaded : IFastDeserializable
    {
        public int Time;
        public string Type;
        public string StepId;
        public int MachineId;
        public string GroupType;
        public int ChapterIndex;

        public void Deserialize(IDictionary<string, object> data)
        {
            Time = (int)data["Time"];
            Type = (string)data["Type"];
            StepId = (string)data["StepId"];
            MachineId = (int)data["MachineId"];
            GroupType = (string)data["GroupType"];
            ChapterIndex = (int)data["ChapterIndex"];
        }
    }
}
