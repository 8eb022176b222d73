/*
 * Deserializes social lift messages: the room state with its user list, each user entry, and the
 * join acceptance. Room state builds one SocialLiftUserDto per entry of the "users" array, in the
 * same order. Each field is read with a direct cast, so a missing key or a wrongly typed value
 * throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialBonus.Contracts
{
    public class SocialLiftRoomStateDto : IFastDeserializable
    {
        public SocialLiftUserDto[] users;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The value must be an IDictionary<string, object> array. An empty array gives an
            // empty users array, and a null value throws when Length is read.
            var usersData = (IDictionary<string, object>[]) data["users"];
            users = new SocialLiftUserDto[usersData.Length];
            for (var i = 0; i < usersData.Length; i++)
            {
                var userDto = new SocialLiftUserDto();
                userDto.Deserialize(usersData[i]);
                users[i] = userDto;
            }
        }
    }

    public class SocialLiftUserDto : IFastDeserializable
    {
        public string positionType;
        public int positionId;
        public string userId;
        public string image;
        public int characterType;
        public bool isCurrentUser;
        public int onFireLevel;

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

    public class SocialLiftRoomJoinAcceptedDto : IFastDeserializable
    {
        public bool bonusActive;
        public string socialBonusType;

        public void Deserialize(IDictionary<string, object> data)
        {
            // The controller copies bonusActive into the InProgress flag of the state for
            // socialBonusType.
            bonusActive = (bool)data["bonusActive"];
            socialBonusType = (string)data["socialBonusType"];
        }
    }
}
