/*
 * Wraps a TriggerDto and adds a Message dictionary, with Trigger and Identifier exposed as
 * read-only views of the wrapped contract. The wire shape matches TriggerDto, plus an optional
 * "Message" entry read on input.
 */
using ArtEngine.Platform.Contracts;
using EventBus.Events.Data;
using System.Collections.Generic;

namespace ArtEngine.Platform.Dto
{
    public class TriggerWithMessageDto : IFastDeserializable, IFastSerializable
    {
        TriggerDto _contract;

        public string Trigger
        {
            get
            {
                return _contract.Trigger;
            }
        }

        public ArtEngineIdDto Identifier
        {
            get
            {
                return _contract.Identifier;
            }
        }

        public IDictionary<string, object> Message = new Dictionary<string, object>();

        public TriggerWithMessageDto()
        {
            _contract = new TriggerDto();
        }

        /// <summary>
        /// Fills the wrapped contract from the same keys TriggerDto.Deserialize reads; Message is
        /// replaced only when its key is present.
        /// </summary>
        public void Deserialize(IDictionary<string, object> data)
        {
            _contract.Identifier = new ArtEngineIdDto();
            _contract.Identifier.Deserialize((IDictionary<string, object>)data["Identifier"]);
            _contract.Trigger = (string)data["Trigger"];

            if (data.ContainsKey("Message"))
            {
                Message = (IDictionary<string, object>)data["Message"];
            }
        }

        /// <summary>
        /// The output carries only Identifier and Trigger, so serializing and then deserializing
        /// gives an instance with an empty Message. Identifier must be set first.
        /// </summary>
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"Identifier", _contract.Identifier.Serialize()},
                {"Trigger", _contract.Trigger}
            };
        }
    }
}
