/*
 * Result of loading one file: its ConfigData plus the art component's constants and its trigger,
 * resource, message and anim lists, each starting empty so a file without an art component still
 * merges.
 */
using System.Collections.Generic;

namespace ArtEngine.Base.ArtEngine.Loader {
    public class ConfigDataContainer {
        public ConfigData Data;
        public Dictionary<string, object> Constants = new Dictionary<string, object>();
        public List<Dictionary<string, object>> Triggers = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> Resources = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> Messages = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> Anims = new List<Dictionary<string, object>>();
    }
}
