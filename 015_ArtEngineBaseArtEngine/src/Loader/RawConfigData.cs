/*
 * Map from config path to the JSON object read from that path.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace ArtEngine.Base.ArtEngine.Loader {
    public class RawConfigData {
        public readonly Dictionary<string, JObject> RawConfigs = new Dictionary<string, JObject>();
    }
}
