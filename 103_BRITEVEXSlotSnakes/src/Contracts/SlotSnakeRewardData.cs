/*
 * Reads a reward type string and the nested question mark it concerns from a dictionary.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeRewardData : IFastDeserializable
    {
        [CanBeNull] public string type;
        [CanBeNull] public SlotSnakeBoardQuestionMark questionMark;

        public void Deserialize(IDictionary<string, object> data)
        {
            type = (string) data["type"];
            // The question mark is always created, so a reward without a "questionMark" entry
            // throws rather than leaving the field null.
            questionMark = new SlotSnakeBoardQuestionMark();
            questionMark.Deserialize((IDictionary<string, object>) data["questionMark"]);
        }
    }
}
