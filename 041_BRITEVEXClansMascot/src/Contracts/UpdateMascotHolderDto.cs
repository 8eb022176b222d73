using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary>Dto to Update MascotHolder
    /// <para/> A single source of truth UpdateMascotHolderDto для that EventBus request. </summary>
    public class UpdateMascotHolderDto : IFastDeserializable
    {
        public string HolderId;
        public string PresentationId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Both keys are required; a missing one throws KeyNotFoundException.
            HolderId = (string) data["HolderId"];
            PresentationId = (string) data["PresentationId"];
        }
    }
}
