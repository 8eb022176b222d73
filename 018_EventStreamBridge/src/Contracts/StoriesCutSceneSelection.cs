/*
 * Reads the selected choice, choice count, step id, machine id, group type and chapter index of a
 * cut-scene selection; every key is required and the four numeric fields must be boxed ints. No
 * check ties SelectedChoice to TotalChoices.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class StoriesCutSceneSelection : IFastDeserializable
    {
        public int SelectedChoice;
        public int TotalChoices;
        public string StepId;
        public int MachineId;
        public string GroupType;
        public int ChapterIndex;

        public void Deserialize(IDictionary<string, object> data)
        {
            SelectedChoice = (int)data["SelectedChoice"];
            TotalChoices = (int)data["TotalChoices"];
            StepId = (string)data["StepId"];
            MachineId = (int)data["MachineId"];
            GroupType = (string)data["GroupType"];
            ChapterIndex = (int)data["ChapterIndex"];
        }
    }
}
