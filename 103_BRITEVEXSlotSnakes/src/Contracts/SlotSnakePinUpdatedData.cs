/*
 * Reads a pin move: the old and new positions, the connector involved and the updated question
 * marks. The connector and every question mark are built by their own Deserialize from nested
 * dictionaries, so the nested shapes must match those classes.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using EventBus.Events.Data;

namespace BRITEVEX.SlotSnakes.Contracts
{
    public class SlotSnakePinUpdatedData : IFastDeserializable
    {
        public int previousPinPosition;
        public int newPinPosition;
        [CanBeNull] public SlotSnakeBoardCellConnector connector;
        [CanBeNull] public SlotSnakeBoardQuestionMark[] questionMarks;

        public void Deserialize(IDictionary<string, object> data)
        {
            previousPinPosition = (int) data["previousPinPosition"];
            newPinPosition = (int) data["newPinPosition"];

            // A connector object is always created, so connector is never null after this call. A
            // missing or null "connector" entry throws inside its Deserialize.
            connector = new SlotSnakeBoardCellConnector();
            connector.Deserialize((IDictionary<string, object>) data["connector"]);

            var questionsArr = (IDictionary<string, object>[]) data["questionMarks"];
            questionMarks = new SlotSnakeBoardQuestionMark[questionsArr.Length];
            for (var i = 0; i < questionsArr.Length; i++)
            {
                var question = new SlotSnakeBoardQuestionMark();
                question.Deserialize(questionsArr[i]);
                questionMarks[i] = question;
            }
        }
    }
}
