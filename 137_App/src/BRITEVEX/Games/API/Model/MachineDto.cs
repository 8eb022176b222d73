using Newtonsoft.Json;

namespace BRITEVEX.Games.API.Model
{
    /// <summary>A machine (slot) as the machines service lists it; the locale is the client's, set when it is built.</summary>
    public class MachineDto
    {
        public int id;
        public string name;
        public string resourceVersion;
        public bool isAdventureRoom;
        public bool isEvteriaClub;
        public bool isLocked;

        [JsonIgnore]
        public string Locale { get; set; }
    }
}
