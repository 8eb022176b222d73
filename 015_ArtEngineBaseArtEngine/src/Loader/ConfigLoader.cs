/*
 * Builds the engine configuration from conf.json and every file it names, read through the content
 * node given to Init, which must come before Load. Each file is deserialized into a ConfigData and
 * its "art" component is split into const, trigger, resource, message and anim blocks. Files named
 * by LoadConfig entries are loaded depth-first and merged into the file that named them, keeping
 * the first entry for any repeated key. Files named by RawConfig entries are kept as raw JSON.
 * Load then rebuilds a single "art" component from the merged blocks and returns the root data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ContentSystem;
using JsonParser;
using JsonParser.Implementation;
using Monosyne.Content;
using Monosyne.Ext;
// using Monosyne.Ext.IO; (a namespace the program does not hold; nothing of it is used here)
using Newtonsoft.Json.Linq;
using XLog;
using IContentManager = Monosyne.Content.IContentManager;

namespace ArtEngine.Base.ArtEngine.Loader {
    public class ConfigLoader {
        private static readonly Logger Log = LogManager.Default.GetLogger("ConfigLoader");
        private const string ConfJsonPath = "conf.json";

        /// <summary>
        /// Shared by the whole recursive load, so raw configs from every nested file land in one
        /// map.
        /// </summary>
        private readonly RawConfigData _rawConfigData = new RawConfigData();

        private ContentNode _configContentNode;

        public void Init(ContentNode configContentNode) {
            var _ = _configContentNode;
            _configContentNode = configContentNode;
        }

        /// <summary>
        /// The root call passes no parent, so conf.json sets the version for every nested file, and
        /// its container ends up holding all merged blocks before UpdateArtConfig writes them back.
        /// </summary>
        public ConfigData Load() {
            var mainData = LoadConfig(null, ConfJsonPath);
            UpdateArtConfig(mainData);
            mainData.Data.RawConfigData = _rawConfigData;

            return mainData.Data;
        }

        private void UpdateRawConfig(List<string> rawConfigList) {
            foreach (var path in rawConfigList) {
                // A path listed twice, even in different files, keeps the object read last.
                _rawConfigData.RawConfigs[path] = LoadConfigFromStream<JObject>(path);
                Log.Info($"Collected RawConfig: {_rawConfigData.RawConfigs[path]}");
            }
        }

        private ConfigDataContainer LoadConfig(ConfigDataContainer mainData, string configPath) {
            var jsonConfig = LoadConfigFromStream<ConfigData>(configPath);
            var configData = new ConfigDataContainer();
            configData.Data = jsonConfig;

            // Only the root file's version block is parsed; nested files inherit that version, and
            // any version map of their own is ignored.
            if (mainData == null) configData.Data.Ver = GetVersion(configData.Data.ArtEngineVersion);
            else configData.Data.Ver = mainData.Data.Ver;

            // Lifting the art component out of Components here keeps it out of the name-based
            // component merge below; its blocks are merged key by key instead.
            PatchConfigData(configData);

            var list = GetLoadingConfigByTag(configData.Data, ArtEngineConfigConstant.LoadConfig);
            var rawConfigList = GetLoadingConfigByTag(jsonConfig, ArtEngineConfigConstant.RawConfig);

            // Components without a name are dropped after their paths are read, because the
            // component merge reads "name" from every entry and would throw on them.
            ClearBlock(configData.Data);
            // Nested files merge into this file's container before it merges into its parent.
            // Example: conf.json lists a.json, which lists b.json; b merges into a, then a into
            // conf.json.
            UpdateConfigData(configData, list);
            UpdateRawConfig(rawConfigList);

            // On any clash the entry already in mainData wins, so a parent's own entries beat its
            // children's and an earlier-listed child beats a later one.
            if (mainData != null) {
                MergeConfigData(mainData, configData, configPath);
                MergeConfigDataConstants(mainData, configData, configPath);
                MergeConfigDataBlock(mainData.Triggers, configData.Triggers, "featureId", configPath);
                MergeConfigDataBlock(mainData.Resources, configData.Resources, "resId", configPath);
                MergeConfigDataBlock(mainData.Messages, configData.Messages, "messageType", configPath);
                MergeConfigDataBlock(mainData.Anims, configData.Anims, "animId", configPath);
            }

            return configData;
        }

        /// <summary>
        /// With no map every field gets the fallback from GetParam.
        /// </summary>
        public static ArtEngineVersion GetVersion(Dictionary<string, object> versionData = null) {
            return new ArtEngineVersion {
                MathVersion = GetParam(versionData, "math"),
                MessengerVersion = GetParam(versionData, "messenger"),
                CrashSenderVersion = GetParam(versionData, "crashSender"),
                ResourceVersion = GetParam(versionData, "resource"),
                AnimationVersion = GetParam(versionData, "animation"),
                ExecutorVersion = GetParam(versionData, "executor"),
                MachineExecutorVersion = GetParam(versionData, "machineExecutor"),
                ConfAnimationParserVersion = GetParam(versionData, "confAnimationParser"),
                FeatureMatrixVersion = GetParam(versionData, "featureMatrix"),
                FeatureMatrixAddedVersion = GetParam(versionData, "featureMatrixAdded"),
            };
        }

        /// <summary>
        /// Falls back to ArtEngineVersion.DefaultVersion when the map or the name is missing or
        /// when Int() throws on the value; the exception is only logged.
        /// </summary>
        private static int GetParam(Dictionary<string, object> versionData, string name) {
            try {
                if (versionData != null) {
                    if (versionData.ContainsKey(name)) {
                        return versionData[name].Int();
                    }
                }

                Log.Info("ArtEngine: version(" + name + ") the default version = 1\n");
                return ArtEngineVersion.DefaultVersion;
            } catch (Exception e) {
                Log.Info("ArtEngine: version(" + name + ") the default version = 1\n" + e);
                return ArtEngineVersion.DefaultVersion;
            }
        }

        /// <summary>
        /// Each path is loaded with mainData as its parent; the returned container is discarded,
        /// and only its merge into mainData keeps its content.
        /// </summary>
        private void UpdateConfigData(ConfigDataContainer mainData, List<string> list) {
            foreach (var path in list) {
                LoadConfig(mainData, path);
            }
        }

        /// <summary>
        /// Only the first component named "art" is used, and any later one stays in Components. A
        /// missing block becomes an empty collection, and a file with no art component keeps the
        /// container's initial empty blocks.
        /// </summary>
        public static void PatchConfigData(ConfigDataContainer config) {
            Dictionary<string, object> patch = null;
            foreach (var component in config.Data.Components) {
                if (component.ContainsKey("name") && component["name"].Str().Equals("art")) {
                    patch = component;
                    config.Constants = component.ContainsKey("const")
                        ? (Dictionary<string, object>)component["const"].ParseJObject()
                        : new Dictionary<string, object>();
                    config.Triggers = component.ContainsKey("triggers")
                        ? (List<Dictionary<string, object>>)component["triggers"].ParseJArray()
                        : new List<Dictionary<string, object>>();
                    config.Resources = component.ContainsKey("res")
                        ? (List<Dictionary<string, object>>)component["res"].ParseJArray()
                        : new List<Dictionary<string, object>>();
                    config.Messages = component.ContainsKey("messages")
                        ? (List<Dictionary<string, object>>)component["messages"].ParseJArray()
                        : new List<Dictionary<string, object>>();
                    config.Anims = component.ContainsKey("anims")
                        ? (List<Dictionary<string, object>>)component["anims"].ParseJArray()
                        : new List<Dictionary<string, object>>();
                    break;
                }
            }

            // Removal waits until after the loop because removing from Components inside the
            // foreach would break the enumeration.
            if (patch != null) {
                config.Data.Components.Remove(patch);
            }
        }

        /// <summary>
        /// Collects the tag's value from every component that has it, in component order, so one
        /// file can name several paths.
        /// </summary>
        private static List<string> GetLoadingConfigByTag(ConfigData mainData, string tag) {
            var tempContainer = new List<string>();
            foreach (var component in mainData.Components) {
                if (component.ContainsKey(tag)) {
                    tempContainer.Add(component[tag].Str());
                }
            }

            return tempContainer;
        }

        private static void ClearBlock(ConfigData mainData) {
            // Iterates backwards so RemoveAt does not shift entries that are still to be checked.
            for (var i = mainData.Components.Count - 1; i >= 0; i--) {
                var component = mainData.Components[i];
                if (!component.ContainsKey("name")) mainData.Components.RemoveAt(i);
            }
        }

        /// <summary>
        /// A sub component is added only if no main component has the same name; a clash is logged
        /// and the main one is kept. The count is read again for each sub entry, so entries added
        /// during this merge are compared too.
        /// </summary>
        private static void MergeConfigData(ConfigDataContainer mainData, ConfigDataContainer subData, string configPath) {
            foreach (var subComponent in subData.Data.Components) {
                var name = subComponent["name"].Str();
                var mainCount = mainData.Data.Components.Count;
                var nameValidator = false;

                for (var index = 0; index < mainCount; index++) {
                    var mainComponent = mainData.Data.Components[index];
                    var mainName = mainComponent["name"].Str();
                    if (mainName.Equals(name)) {
                        nameValidator = true;
                        Log.Debug("We have conflict of name - " + name + " in " + configPath);
                        break;
                    }
                }

                if (!nameValidator) mainData.Data.Components.Add(subComponent);
            }
        }

        /// <summary>
        /// Applies the same first-wins rule to one block, matched on key, such as "animId" for
        /// anims; a clash logs a warning and calls Debugger.Break. Every entry on both sides must
        /// have the key, or the indexer throws.
        /// </summary>
        private static void MergeConfigDataBlock(
            List<Dictionary<string, object>> mainData,
            List<Dictionary<string, object>> subData,
            string key,
            string configPath) {
            foreach (var subComponent in subData) {
                var name = subComponent[key].Str();
                var mainCount = mainData.Count;
                var nameValidator = false;

                for (var index = 0; index < mainCount; index++) {
                    var mainComponent = mainData[index];
                    var mainName = mainComponent[key].Str();
                    if (mainName.Equals(name)) {
                        nameValidator = true;
                        Log.Warn("We have conflict of Art " + key + ": " + name + " in " + configPath);
                        Debugger.Break();
                        break;
                    }
                }

                if (!nameValidator) mainData.Add(subComponent);
            }
        }

        /// <summary>
        /// Adds only constants whose name the parent lacks, so existing names keep the parent's
        /// value; nothing is merged if either map is null.
        /// </summary>
        private static void MergeConfigDataConstants(ConfigDataContainer mainData, ConfigDataContainer jsonConfig, string configPath) {
            var constantsMain = mainData.Constants;
            var constantsJson = jsonConfig.Constants;

            if (constantsMain == null || constantsJson == null) return;

            foreach (var constantJson in constantsJson) {
                var constantName = constantJson.Key.Str();

                if (constantsMain.ContainsKey(constantName)) {
                    Log.Debug("We have conflict of Art:const - " + constantName + " in " + configPath);
                    continue;
                }

                constantsMain.Add(constantJson.Key, constantJson.Value);
            }
        }

        /// <summary>
        /// Writes the merged root blocks back as one component named "art", with the root version
        /// under "version"; null blocks are left out, and nothing is added if all five are null.
        /// </summary>
        private static void UpdateArtConfig(ConfigDataContainer config) {
            var artConfig = new Dictionary<string, object>();
            if (config.Constants != null) artConfig.Add("const", config.Constants);
            if (config.Triggers != null) artConfig.Add("triggers", config.Triggers);
            if (config.Resources != null) artConfig.Add("res", config.Resources);
            if (config.Messages != null) artConfig.Add("messages", config.Messages);
            if (config.Anims != null) artConfig.Add("anims", config.Anims);

            if (artConfig.IsNullOrEmpty()) return;

            artConfig.Add("name", "art");
            artConfig.Add("version", config.Data.Ver);

            config.Data.Components.Add(artConfig);
        }

        /// <summary>
        /// Virtual so a subclass can change how a path is read; the stream and reader are closed
        /// even if deserialization throws.
        /// </summary>
        protected virtual T LoadConfigFromStream<T>(string configPath) {
            using (var stream = _configContentNode.ContentManager.OpenStream(configPath))
            using (var reader = new StreamReader(stream)) {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// After this, Load needs a new Init before it can read files.
        /// </summary>
        public void Clean() {
            _configContentNode.DisposeIfNotNull();
            _configContentNode = null;
        }
    }
}
