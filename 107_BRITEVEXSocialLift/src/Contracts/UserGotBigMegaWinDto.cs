/*
 * Reads a single win-type string from the dictionary key "WinType".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.SocialLift.Contracts
{
    public class UserGotBigMegaWinDto:IFastDeserializable
    {
        public string WinType;

        public void Deserialize(IDictionary<string, object> data)
        {
            WinType = (string)data[nameof(WinType)];
        }
    }
}
