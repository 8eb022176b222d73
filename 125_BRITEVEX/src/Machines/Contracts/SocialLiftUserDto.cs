/*
 * Fills one social lift user entry from an event dictionary; each of the seven fields is read by
 * its exact key.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Machines.Contracts
{
    public class SocialLiftUserDto : IFastDeserializable
    {
        public string positionType;
        public int positionId;
        public string userId;
        public string image;
        public int characterType;
        public bool isCurrentUser;
        public int onFireLevel;
        
        /// <summary>
        /// A missing key throws KeyNotFoundException. A value boxed as another type, such as a long
        /// for an int field, throws InvalidCastException.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            positionType = (string)data["positionType"];
            positionId = (int)data["positionId"];
            userId = (string)data["userId"];
            image = (string)data["image"];
            characterType = (int)data["characterType"];
            isCurrentUser = (bool)data["isCurrentUser"];
            onFireLevel = (int)data["onFireLevel"];
        }
    }
}
