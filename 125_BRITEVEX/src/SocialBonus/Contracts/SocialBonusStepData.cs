/*
 * Payload for one social bonus step. Every field is read with a direct cast, so a missing key
 * throws. A value of another type also throws, for example a boxed long under "RoundId".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialBonus.Contracts
{
    public class SocialBonusStepData : IFastDeserializable
    {
        public string Type;
        public int RoundId;
        public string Data;
        public bool GameOver;
        public string[] PlayingUsers;

        public void Deserialize(IDictionary<string, object> data)
        {
            Type = (string) data["Type"];
            RoundId = (int) data["RoundId"];
            Data = (string) data["Data"];
            GameOver = (bool) data["GameOver"];
            PlayingUsers = (string[]) data["PlayingUsers"];
        }
    }
}
