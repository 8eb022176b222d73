// Stand-in for the framework's recovery announcement (BRITEVEX.Recovery.Api.EventBusParams.RecoverableTypesParams),
// published on "BRITEVEX.Recovery"/"PublishRecoverableTypes": the kinds of unfinished games the server holds.
using System.Collections.Generic;

namespace BRITEVEX.Recovery.Api.EventBusParams
{
    public class RecoverableTypesParams
    {
        public List<string> RecoverableTypes = new List<string>();
    }
}
