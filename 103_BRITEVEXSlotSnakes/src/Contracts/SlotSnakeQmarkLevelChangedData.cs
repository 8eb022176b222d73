/*
 * Reads one question mark from the nested "questionMark" dictionary. The field is always set to a
 * new object, and a null entry throws.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakeQmarkLevelChangedData : IFastDeserializable
    {
        [CanBeNull] public SlotSnakeBoardQuestionMark questionMark;

        public void Deserialize(IDictionary<string, object> data)
        {
            questionMark = new SlotSnakeBoardQuestionMark();
            questionMark.Deserialize((IDictionary<string, object>) data["questionMark"]);
        }
    }
}
