/*
 * A board question mark, given by its cell position and level, serialized into a two-entry
 * dictionary that board, pin-update, level-change and reward payloads nest.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class SlotSnakeBoardQuestionMark:IFastSerializable
    {
        public int position;
        public int level;
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "position", position },
                { "level", level },
            };
        }
    }
}
