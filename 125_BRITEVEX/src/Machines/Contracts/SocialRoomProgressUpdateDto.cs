/*
 * Reads a social room progress update from an event dictionary. Each key must be present, and the
 * three counts must be boxed ints, or the casts throw.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Contracts
{
   public class SocialRoomProgressUpdateDto: IFastDeserializable
    {
        public string UserId;
        public string UserName;
        public int Size;
        public int CurrentProgress;
        public int Diff;

        public void Deserialize(IDictionary<string, object> data)
        {
            UserId = (string)data["UserId"];
            UserName = (string)data["UserName"];
            Size = (int)data["Size"];
            CurrentProgress = (int)data["CurrentProgress"];
            Diff = (int) data["Diff"];
        }
    }
}
