/*
 * Loads, caches and looks up scene nodes by resource id. LoadArt registers the three root scenes
 * under fixed keys, keeps the resource description list, requests tagged remote assets and builds
 * each non-lazy scene. GetNode resolves dotted paths against that cache, builds lazy resources on
 * first use, and then searches descendants by name. Dispose detaches and disposes every cached
 * node except the three roots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using ContentSystem.Scenes;
using Linq.Extras;
using BRITEVEX.RemoteResourcesExtensions;

namespace ArtEngine.Base.ArtEngine.Implementation
{
    public class ResourceManager : IResourceManager
    {
        public Dictionary<string, object> _resConf;
        public Dictionary<string, AbstractNode> _resStorage;
        public List<Dictionary<string, object>> _dataStorage;
        public IArtEngineSceneFactory _sceneFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IArtEngineCrashSender _artEngineCrashSender;
        /// <summary>
        /// These are the keys of the roots passed to LoadArt, and RemoveResource never detaches or
        /// disposes them.
        /// </summary>
        private readonly string[] _externalKeys = {"MachineRootScene", "RootScene", "PopupsRootScene"};
        private readonly IMultiPathResolver _multiPathResolver;

        public ResourceManager(IArtEngineSceneFactory sceneFactory, IRemoteAssetsHandler assetsHandler, IMultiPathResolver multiPathResolver, IArtEngineCrashSender artEngineCrashSender)
        {
            _sceneFactory = sceneFactory;
            _assetsHandler = assetsHandler;
            _artEngineCrashSender = artEngineCrashSender;
            _resStorage = new Dictionary<string, AbstractNode>();
            _multiPathResolver = multiPathResolver;
        }

        private void RemoveAllResource()
        {
            // RemoveResource does not delete dictionary entries, so enumerating while calling it
            // leaves the collection unmodified, and Dispose clears it afterwards.
            foreach (var item in _resStorage)
            {
                RemoveResource(item.Key);
            }
        }

        public void RemoveResource(string name)
        {
            if (_externalKeys.Contains(name))
                return;

            if (!_resStorage.ContainsKey(name))
                return;

            var node = _resStorage[name];
            node.Parent?.RemoveChild(node);
            node.DisposeIfNotNull();
        }

        public T GetNode<T>(string key, IDataMessage message = default) where T : AbstractNode
        {
            AbstractNode node = null;
            try
            {
                // A node supplied in the message under the same key takes priority over the cache
                // and skips path resolution.
                if (message != default && message.TryGetMessage(key, out T value))
                {
                    return value;
                }

                // The first segment is a resource id and each later segment a descendant name. For
                // example, "Popup.Panel.Title" takes resource Popup, finds Panel under it, then
                // finds Title under Panel.
                var namePath = key.Split('.');
                // LoadArt stores the same root under MachineRootScene and RootScene. On first use,
                // this entry is replaced by the node of that name found under the root, so later
                // lookups skip the search.
                if (namePath[0].Equals("MachineRootScene") && _resStorage["MachineRootScene"] == _resStorage["RootScene"])
                {
                    var rootNode = _resStorage["RootScene"];
                    _resStorage["MachineRootScene"] = rootNode.BfSearch("MachineRootScene");
                }

                if (_resStorage.ContainsKey(namePath[0]))
                {
                    node = _resStorage[namePath[0]];
                }

                // An uncached resource, such as a lazyLoad entry, is built from its description
                // and cached for later calls.
                if (node == null)
                {
                    var jData = _dataStorage.First(d => d["resId"].Str() == namePath[0]);
                    node = GetRes(jData["path"].Str());
                    _resStorage[namePath[0]] = node;
                }

                for (int i = 1; i < namePath.Length; i++)
                {
                    if (node == null)
                        break;

                    node = node.BfSearch(namePath[i]);
                }
            }
            catch (KeyNotFoundException ex)
            {
                var exceptionArt = new ArtEngineException(string.Format("Resource: Crash and no Found Resource with name:{0} \n {1}", key, ex));
                _artEngineCrashSender.SendCrashLog(nameof(ResourceManager), exceptionArt);
                return default;
            }

            T result;
            // A node that is not a T falls back to its first child cast to T, then to its first
            // descendant of type T, and an exception from that last step propagates. A null node
            // casts to null without throwing.
            try
            {
                result = (T) node;
            }
            catch
            {
                try
                {
                    result = (T) node.Children.First();
                }
                catch
                {
                    result = node.FindByType<T>().First();
                }
            }
            
            // A null result is reported but still returned, so callers receive null.
            if (result == null)
            {
                var exceptionArt = new ArtEngineException("Resource: No Found Resource with name: " + key);
                _artEngineCrashSender.SendCrashLog(nameof(ResourceManager), exceptionArt);
            }
            

            return result;
        }

        public async Task LoadArt(object data, AbstractNode rootScene, AbstractNode popupsRootScene, CancellationToken token)
        {
            _resStorage["MachineRootScene"] = rootScene;
            _resStorage["RootScene"] = rootScene;
            _resStorage["PopupsRootScene"] = popupsRootScene;
            var source = data as List<Dictionary<string, object>>;
            _dataStorage = source;
            foreach (var item in source)
            {
                var path = item["path"].Str();

                try
                {

                    // The tag request is awaited before the lazy check, so a lazy entry's assets
                    // are already requested when GetNode later builds it.
                    if (item.ContainsKey("resTag"))
                        await LoadRes(token, item["resTag"].Str());

                    if (item.ContainsKey("lazyLoad") && item["lazyLoad"].Bool())
                        continue;

                    var res = GetRes(path);
                    if (res.Id == null)
                    {
                        res.Id = path;
                    }

                    _resStorage[item["resId"].Str()] = res;
                }
                catch (Exception ex) when (!(ex is OperationCanceledException && token.IsCancellationRequested))
                {
                    var exceptionArt = new ArtEngineException(
                        $"Resource: No Found Resource with name:{path}. ex:{ex}");
                    _artEngineCrashSender.SendCrashLog(nameof(ResourceManager), exceptionArt);
                }
            }
        }

        private async Task LoadRes(CancellationToken token, string resTag)
        {
            if (resTag.IsNullOrEmpty())
                return;
            // A failed request is reported and thrown, and LoadArt catches that exception for the
            // current entry.
            var success = await _assetsHandler.RequestAndWait(resTag, token);
            if (!success)
            {
                var exceptionArt = new ArtEngineException("ArtEngineInitialization no found Resource by Tag: " + resTag);
                _artEngineCrashSender.SendCrashLog(nameof(ResourceManager), exceptionArt);
                throw exceptionArt;
            }
        }

        private AbstractNode GetRes(string path)
        {
            // A path without "@" is built directly. Otherwise the resolver expands it into
            // candidate paths, which are tried in order until the factory returns a non-null node,
            // and null is returned when none succeeds.
            if (path.IndexOf("@", StringComparison.Ordinal) == -1)
                return _sceneFactory.CreateAndInitialize<AbstractNode>(path);

            var paths = _multiPathResolver.Resolve(path);
            AbstractNode comp = null;
            foreach (var p in paths)
            {
                comp = _sceneFactory.CreateAndInitialize<AbstractNode>(p);
                if (comp != null)
                    break;
            }

            return comp;
        }

        public void Dispose()
        {
            RemoveAllResource();
            _resStorage?.Clear();
        }
    }
}
