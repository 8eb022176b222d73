/*
 * Event payload for the time spent viewing a cut scene. Serialize maps each of the six fields to a
 * dictionary entry keyed by the field's name, so renaming a field changes the key that is sent.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Stories.Contracts
{
    public class StoriesCutSceneViewing : IFastSerializable
    {
        public int Time;
        public string Type;
        public string StepId;
        public int MachineId;
        public string GroupType;
        public int ChapterIndex;
        
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { nameof(Time), Time },
                { nameof(Type), Type },
                { nameof(StepId), StepId },
                { nameof(MachineId), MachineId },
                { nameof(GroupType), GroupType },
                { nameof(ChapterIndex), ChapterIndex },
            };
        }
    }
}
