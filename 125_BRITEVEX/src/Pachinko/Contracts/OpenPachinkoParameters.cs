/*
 * Holds the id of the board to open, read from the "BoardId" entry of the data; the entry must
 * exist and hold a string.
 */
using EventBus.Events.Data;
using Monosyne;
using Monosyne.Ext;
using System.Collections.Generic;

namespace BRITEVEX.Pachinko.Contracts
{
    public class OpenPachinkoParameters : IFastDeserializable
    {
        public string BoardId;

        public void Deserialize(IDictionary<string, object> data)
        {
            BoardId = (string)data["BoardId"];
        }
    }
}
