using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary> Dto to request mascot run.
    /// <para/> A single source of truth InitAndRunMascotRequestDto для that EventBus request. </summary>
    public class InitAndRunMascotRequestDto : IFastDeserializable
    {
        public string ClanId;
        public string ViewType;
        public string PresentationId;
        public string ViewContextId;

        public void Deserialize(IDictionary<string, object> data)
        {
            // All four keys are required. Null values pass the string casts and reach the command
            // as null.
            ClanId = (string) data["ClanId"];
            ViewType = (string) data["ViewType"];
            PresentationId = (string) data["PresentationId"];
            ViewContextId = (string) data["ViewContextId"];
        }
    }
}
