/*
 * Deserialized form of one config file: its raw version map and component list, plus the parsed
 * version and collected raw JSON added while loading.
 */
using System.Collections.Generic;
using ArtEngine.Core.ArtEngine;

namespace ArtEngine.Base.ArtEngine.Loader {
    public class ConfigData {
        public Dictionary<string, object> ArtEngineVersion;
        public List<Dictionary<string, object>> Components;
        public RawConfigData RawConfigData;
        public ArtEngineVersion Ver;
    }
}
