using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.ClansMascot.Contracts
{
    /// <summary> Dto to Show MascotError
    /// <para/> A single source of truth ShowMascotErrorPopupDto для that EventBus request. </summary>
    public class ShowMascotErrorPopupDto : IFastDeserializable
    {
        public string ViewContextId;
        
        public void Deserialize(IDictionary<string, object> data)
        {
            // This id is later resolved through IViewContextProvider, and an unknown id is logged
            // and ignored.
            ViewContextId = (string) data["ViewContextId"];
        }
    }
}
