/*
 * Keeps one scene node per watermark key, for configurations whose static resource provider type
 * is "SlotResourceProvider". Each node is built from the scene at resourcePath. Configuration
 * storage events drive it: Added creates a node for a new key, Updated replaces the node of a
 * known key, and Removed drops the key from the node map. The ResourceReference behind each served
 * node is kept per key, so the node stays alive while GetWatermarkNode hands it out. All kept
 * references are disposed together with the component.
 */
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using SF.Common.Config;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System;

namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    public class SilverLionSlotIconWatermarksStaticResourceProviderComponent :
        SlotComponentBase,
        IIconWatermarksStaticResourceProvider
    {
        #region Fields

        /// <summary>
        /// Entries exist only for keys that arrived as Added; Updated events replace entries but
        /// never create them.
        /// </summary>
        private readonly Dictionary<string, AbstractNode> _watermarkKeyToNodeMap =
            new Dictionary<string, AbstractNode>();
        private readonly IIconWatermarksConfigurationStorage _iconWatermarksConfigurationStorage;
        private readonly XLog.Logger _log = XLog.LogManager.Default.GetLogger(
            nameof(IconWatermarks) + @"|" + "SingleEngineSlotIconWatermarksStaticResourceProviderComponent");
        /// <summary>
        /// Holds the reference being built during one event. Once that reference is stored or
        /// disposed, the field is set back to null.
        /// </summary>
        private ResourceReference _watermarkReference;
        private readonly Dictionary<string, ResourceReference> _watermarkKeyToReferenceMap =
            new Dictionary<string, ResourceReference>();

        /// <summary>
        /// Must be set before any matching Added or Updated event arrives; otherwise an error is
        /// logged and the event is ignored.
        /// </summary>
        public string resourcePath = string.Empty;

        #endregion

        public SilverLionSlotIconWatermarksStaticResourceProviderComponent(
            IIconWatermarksConfigurationStorage iconWatermarksConfigurationStorage)
        {
            _iconWatermarksConfigurationStorage = iconWatermarksConfigurationStorage;
        }

        #region IIconWatermarksStaticResourceProvider

        public string Type => "SlotResourceProvider";

        public AbstractNode GetWatermarkNode(string watermarkKey, int reelEngineId, int reelId, int lineId, int iconId)
        {
            // Only the key matters here; the engine, reel, line and icon arguments are not used.
            // An unknown key yields null.
            return _watermarkKeyToNodeMap.ContainsKey(watermarkKey)
                ? _watermarkKeyToNodeMap[watermarkKey]
                : null;
        }

        public void UpdateWatermarks(string watermarkKey)
        {
            // nothing here
        }

        #endregion

        #region SlotComponentBase

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _iconWatermarksConfigurationStorage.ConfigurationUpdated += OnConfigurationStorageUpdate;
        }

        protected override void OnDispose()
        {
            // Disposes the in-progress reference, if any, and every reference kept per key.
            _watermarkReference.DisposeIfNotNull();
            foreach (var reference in _watermarkKeyToReferenceMap.Values)
            {
                reference.DisposeIfNotNull();
            }
            _watermarkKeyToReferenceMap.Clear();
            _iconWatermarksConfigurationStorage.ConfigurationUpdated -= OnConfigurationStorageUpdate;

            base.OnDispose();
        }

        #endregion

        private void OnConfigurationStorageUpdate(
            string watermarkKey,
            ConfigurationUpdateType type,
            IconWatermarksConfiguration iconWatermarksConfiguration)

        {
            // Events for other provider types are skipped. So are events that arrive once disposal
            // has been requested.
            if (iconWatermarksConfiguration.StaticResourceProviderType != Type
                || DisposeToken.IsCancellationRequested)
            {
                return;
            }

            if (type == ConfigurationUpdateType.Removed)
            {
                // Only the node map is changed. The key's stored reference stays until the key is
                // stored again or the component is disposed.
                _watermarkKeyToNodeMap.Remove(watermarkKey);
                return;
            }

            if (string.IsNullOrEmpty(resourcePath))
            {
                var log = iconWatermarksConfiguration.WatermarkName +
                          " Slot Resource Provider configuration has not resourcePath";
                _log.Error(log);
                return;
            }
            var source = new SceneObjectResourceSource(SceneFactory, resourcePath);
            // Each Added or Updated event creates a new reference. A stored reference is kept per
            // key and the one it replaces is disposed; a reference that is not stored is disposed.
            _watermarkReference = new ResourceReference(source);
            _watermarkReference.Create();
            // When the scene could not be instantiated, the half-built reference is released and
            // no map is touched.
            if (_watermarkReference.Instance == null)
            {
                _log.Error("Instance of watermark was not created!");
                _watermarkReference.DisposeIfNotNull();
                _watermarkReference = null;
                return;
            }

            switch (type)
            {
                case ConfigurationUpdateType.Added:
                    // An Added event for a key that is already present is ignored. Its new
                    // reference is not stored, so it is disposed below.
                    if (!_watermarkKeyToNodeMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToNodeMap.Add(watermarkKey, _watermarkReference.Instance);
                        StoreWatermarkReference(watermarkKey);
                    }

                    break;
                case ConfigurationUpdateType.Updated:
                    // An Updated event for a key never added is ignored, and its reference is
                    // disposed below.
                    if (_watermarkKeyToNodeMap.ContainsKey(watermarkKey))
                    {
                        _watermarkKeyToNodeMap[watermarkKey] = _watermarkReference.Instance;
                        StoreWatermarkReference(watermarkKey);
                    }

                    break;
            }

            // After StoreWatermarkReference the field is already null, so this only releases
            // references that were not kept.
            _watermarkReference.DisposeIfNotNull();
            _watermarkReference = null;
        }

        /// <summary>
        /// Expects _watermarkReference to hold the new reference. It disposes the key's previous
        /// reference, stores the new one, and clears the field so the new reference is not disposed
        /// afterwards.
        /// </summary>
        private void StoreWatermarkReference(string watermarkKey)
        {
            ResourceReference previous;
            if (_watermarkKeyToReferenceMap.TryGetValue(watermarkKey, out previous))
            {
                previous.DisposeIfNotNull();
            }

            _watermarkKeyToReferenceMap[watermarkKey] = _watermarkReference;
            _watermarkReference = null;
        }
    }
}
