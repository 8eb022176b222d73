/*
 * Reads the user's choice string from the confirm popup notification; the controller logs it with
 * the popup's open duration.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace EventStreamBridge.Contracts
{
    public class UserChoiceOnConfirmPopupDto : IFastDeserializable
    {
        public string choice;

        public void Deserialize(IDictionary<string, object> data)
        {
            choice = (string)data["choice"];
        }
    }
}
