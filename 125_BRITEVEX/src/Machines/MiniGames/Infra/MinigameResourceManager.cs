/*
 * Loads mini-game scenes on demand and keeps one instance per relative path, under a root folder
 * that defaults to "bonus". A forward map from path to node and a reverse map from node to path
 * let Clear release a scene by either key, disposing it and dropping both entries. Load preloads
 * the configured paths, and Dispose disposes whatever is still cached.
 */
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Utils;

using ContentSystem.Scenes;

using Monosyne.Scene.V3;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Machines.MiniGames.Infra
{
  using System.Diagnostics;
  using System.Collections.Generic;
  using Monosyne.Resource.Scene.V3;

  using MinigameEngine.Infrastructure.Interface;

  public class MinigameResourceManager : IResourceManager, IResourceLoader, System.IDisposable
  {
    private static readonly Logger Log = LogManager.Default.GetLogger("MinigameResourceManager");
    private readonly SceneFactory _sceneFactory;
    private readonly string[] _pathsToLoad;
    private readonly Dictionary<string, AbstractNode> _cache = new Dictionary<string, AbstractNode>();
    private readonly Dictionary<AbstractNode, string> _reverseCache = new Dictionary<AbstractNode, string>();
    private readonly string _root;

    public MinigameResourceManager(SceneFactory sceneFactory, string[] pathsToLoad, string customRoot = null)
    {
      // Example: with no custom root, LoadScene("round/scene.object") builds
      // "bonus/round/scene.object", while the cache key stays the relative path.
      _root = customRoot ?? "bonus";
      _sceneFactory = sceneFactory;
      _pathsToLoad = pathsToLoad;
    }

    public void Load()
    {
      if (_pathsToLoad != null)
      {
        foreach (var path in _pathsToLoad)
        {
          LoadScene(path);
        }
      }
    }

    public void ResourcesDispose()
    {
    }

    public AbstractNode BuildScene(SceneV3Resource source)
    {
      throw new System.NotSupportedException(nameof(MinigameResourceManager) + ".BuildScene");
    }

    public SceneV3Resource LoadResource(string sceneFile)
    {
      throw new System.NotSupportedException(nameof(MinigameResourceManager) + ".LoadResource");
    }

    public ContainerNode LoadScene(string sceneFile, string key = "root")
    {
      Log.Info(LogCategory.Machine | LogCategory.Resources | LogCategory.Init, "Load scene: " + sceneFile);
      AbstractNode result;
      // A cached path returns the same node on every call, so callers share it; the cast throws
      // InvalidCastException when the scene root is not a ContainerNode.
      if (!_cache.TryGetValue(sceneFile, out result))
      {
        result = ResourceUtils.CreateAndInitializeExt(_sceneFactory, _root + "/" + sceneFile);
        _cache[sceneFile] = result;
        _reverseCache[result] = sceneFile;
      }

      return (ContainerNode)result;
    }

    public void Clear(string path)
    {
      AbstractNode cachedResult;
      if (_cache.TryGetValue(path, out cachedResult))
      {
        _cache.Remove(path);
        _reverseCache.Remove(cachedResult);
        cachedResult.Dispose();
      }
    }

    public void Clear(AbstractNode sceneFile)
    {
      if (_reverseCache.TryGetValue(sceneFile, out var path))
      {
        Clear(path);
      }
    }

    public void Dispose()
    {
      foreach (var cache in _cache)
      {
        // A scene still alive here was never cleared; the debugger break flags that, and both maps
        // are left as they are.
        if (!cache.Value.IsDisposed)
        {
          if (Debugger.IsAttached)
          {
            Debugger.Break();
          }

          cache.Value.Dispose();
        }
      }
    }
  }
}
