/*
 * Receives the bonus game start payload; Deserialize reads four required keys, and a missing key
 * or a boxed value of another type, such as a long for SkinId, throws.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.StartBonusFreeSpin.Dto
{
    public class BonusGameDataDto : IFastDeserializable
    {
        public string Guid;
        public int SkinId;
        public string Type;
        public int LaunchMode;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            Guid = (string)data["Guid"];
            SkinId = (int)data["SkinId"];
            Type = (string)data["Type"];
            LaunchMode = (int)data["LaunchMode"];
        }
    }
}
