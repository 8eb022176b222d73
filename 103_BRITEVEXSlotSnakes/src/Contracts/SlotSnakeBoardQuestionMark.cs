/*
 * Reads a question mark's board position and level from a dictionary, unboxing both as int. A
 * missing key throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeBoardQuestionMark : IFastDeserializable
    {
        public int position;
        public int level;

        public void Deserialize(IDictionary<string, object> data)
        {
            position = (int) data["position"];
            level = (int) data["level"];
        }
    }
}
