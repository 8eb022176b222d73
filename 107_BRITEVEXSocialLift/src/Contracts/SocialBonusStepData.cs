/*
 * Carries one bonus round step: its type, round id, data string, game-over flag and the playing
 * users.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SocialBonusStepData:IFastSerializable
    {
        public string Type;
        public int RoundId;
        public string Data;
        public bool GameOver;
        public string[] PlayingUsers;

        public IDictionary<string, object> Serialize()
        {
            // Data is a single string and PlayingUsers is put in as the array itself, so neither
            // is flattened further here.
            return new Dictionary<string, object>
            {
                {"Type", Type},
                {"RoundId", RoundId},
                {"Data", Data},
                {"GameOver", GameOver},
                {"PlayingUsers", PlayingUsers}
            };
        }
    }
}
