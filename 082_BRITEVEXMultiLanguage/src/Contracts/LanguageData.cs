/*
 * Payload types for event bus messages: LanguageData reads a language id from an incoming
 * dictionary, and SaveLanguageResultData writes an integer save result back out under a single
 * key.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Multilanguage.Contracts
{
    public class LanguageData : IFastDeserializable
    {
        public string LanguageId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Throws if the key is missing or the value is not a string; a null value is accepted.
            LanguageId = (string) data["LanguageId"];
        }
    }

    public class SaveLanguageResultData : IFastSerializable
    {
        public int SaveLanguageResult;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"SaveLanguageResult", SaveLanguageResult}
            };
        }
    }
}
