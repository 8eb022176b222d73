/*
 * Wraps one question mark whose level changed and nests its dictionary under "questionMark".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeQmarkLevelChangedData:IFastSerializable
    {
        public SlotSnakeBoardQuestionMark questionMark;

        public IDictionary<string, object> Serialize()
        {
            // questionMark must be set before serializing, or the call throws a
            // NullReferenceException.
            return new Dictionary<string, object>
            {
                { "questionMark", questionMark.Serialize() },
            };
        }
    }
}
