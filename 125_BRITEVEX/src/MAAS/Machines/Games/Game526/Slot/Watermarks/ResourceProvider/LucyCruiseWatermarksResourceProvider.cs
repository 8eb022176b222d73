/*
 * Keeps one scene instance per watermark key, each created from a single resource path and kept in
 * step with watermark configuration updates. A removal disposes the key's node and drops it from
 * the map. An add or update first creates a new instance, then either stores it or disposes it,
 * depending on whether the key already exists. GetWatermarkNode returns null for unknown keys, and
 * Dispose disposes every stored node together with the most recently created instance.
 */
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations;
using XLog;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Watermarks.ResourceProvider
{
  public class LucyCruiseWatermarksResourceProvider : IDisposable
  {
    private readonly SceneFactory _sceneFactory;
    private readonly string _resourcePath;
    private readonly Logger _log;
    /// <summary>
    /// The provider owns these nodes: each one is disposed when it is replaced, removed, or when
    /// the provider is disposed.
    /// </summary>
    private readonly Dictionary<string, AbstractNode> _watermarkKeyToNodeMap;
    /// <summary>
    /// Holds the last instance created by a configuration update, whether or not it was kept in the
    /// map.
    /// </summary>
    private AbstractNode _watermarkReference;

    public LucyCruiseWatermarksResourceProvider(SceneFactory sceneFactory, string resourcePath)
    {
      _log = LogManager.Default.GetLogger("IconWatermarks|" + nameof(LucyCruiseWatermarksResourceProvider));
      _watermarkKeyToNodeMap = new Dictionary<string, AbstractNode>();
      _sceneFactory = sceneFactory;
      _resourcePath = resourcePath;
    }

    public AbstractNode GetWatermarkNode(string watermarkKey)
    {
      // An unknown key gives null rather than an exception.
      if (!_watermarkKeyToNodeMap.ContainsKey(watermarkKey))
      {
        return null;
      }

      return _watermarkKeyToNodeMap[watermarkKey];
    }

    public void Dispose()
    {
      foreach (var watermark in _watermarkKeyToNodeMap.Values)
      {
        watermark.DisposeIfNotNull();
      }

      _watermarkReference.DisposeIfNotNull();
    }

    public void OnConfigurationStorageUpdate(string watermarkKey, ConfigurationUpdateType type,
        IconWatermarksConfiguration iconWatermarksConfiguration)
    {
      // Removal disposes the node for the key and drops the map entry.
      if (type == ConfigurationUpdateType.Removed)
      {
        AbstractNode removedNode;
        if (_watermarkKeyToNodeMap.TryGetValue(watermarkKey, out removedNode))
        {
          removedNode.DisposeIfNotNull();
        }
        _watermarkKeyToNodeMap.Remove(watermarkKey);
        return;
      }

      // Without a resource path nothing is created; the update is logged as an error and dropped.
      if (String.IsNullOrEmpty(_resourcePath))
      {
        var error = iconWatermarksConfiguration.WatermarkName +
                    " Slot Resource Provider configuration has not resourcePath";
        _log.Error(error);
        return;
      }

      // A fresh instance is created for every add or update, before the key is checked.
      _watermarkReference = _sceneFactory.CreateAndInitialize<AbstractNode>(_resourcePath);
      if (_watermarkReference == null)
      {
        _log.Error("Instance of watermark was not created!");
        return;
      }

      switch (type)
      {
        case ConfigurationUpdateType.Added:
          // A duplicate Added keeps the existing node and disposes the new instance.
          if (!_watermarkKeyToNodeMap.ContainsKey(watermarkKey))
          {
            _watermarkKeyToNodeMap.Add(watermarkKey, _watermarkReference);
          }
          else
          {
            _watermarkReference.DisposeIfNotNull();
          }

          break;

        case ConfigurationUpdateType.Updated:
          // An Updated swaps in the new instance and disposes the old one. An Updated for a key
          // that was never added stores nothing, and its new instance is disposed at once.
          if (_watermarkKeyToNodeMap.ContainsKey(watermarkKey))
          {
            _watermarkKeyToNodeMap[watermarkKey].DisposeIfNotNull();
            _watermarkKeyToNodeMap[watermarkKey] = _watermarkReference;
          }
          else
          {
            _watermarkReference.DisposeIfNotNull();
          }

          break;
      }
    }
  }
}
