/*
 * Pairs a reward type string with the question mark it relates to, nesting the mark's dictionary.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeRewardData:IFastSerializable
    {
        public string type;
        public SlotSnakeBoardQuestionMark questionMark;

        public IDictionary<string, object> Serialize()
        {
            // type may be null and is passed through as-is, but questionMark must be set.
            return new Dictionary<string, object>
            {
                { "type", type },
                { "questionMark", questionMark.Serialize() },
            };
        }

    }
}
