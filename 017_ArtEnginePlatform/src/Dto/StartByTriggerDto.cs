/*
 * Plain holder that groups an identifier pair, a trigger name and a message; the constructor only
 * assigns the three fields.
 */
using ArtEngine.Core.ArtEngine.Contract;
using System.Collections.Generic;

namespace ArtEngine.Platform.Dto
{
    public class StartByTriggerDto
    {
        public KeyValuePair<string, string> Identifier;
        public string Trigger;
        public IDataMessage Message;

        public StartByTriggerDto(KeyValuePair<string, string> identifier, string trigger, IDataMessage message)
        {
            Identifier = identifier;
            Trigger = trigger;
            Message = message;
        }
    }
}
