using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SlotoBucks.Contracts
{
    /// <summary>
    /// Payload holding the user's choice on a confirmation popup, keyed "choice"; it only
    /// serializes.
    /// </summary>
    public class UserChoiceOnConfirmPopupDto : IFastSerializable
    {
        public string choice;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                {nameof(UserChoiceOnConfirmPopupDto.choice), choice},
            };
        }
    }
}
