/*
 * Loads an art configuration and builds the engine's resource, message and animation managers from
 * a configurator factory, then runs animations by trigger or feature id. Init must finish before
 * Run, Skip, Dispose or the report methods, because those use the trigger builder and managers
 * that only Init assigns. Each Run builds a fresh feature engine and keeps it in a list until its
 * completion callback fires, which lets Skip reach every running instance of a trigger. Messages
 * broadcast by the messenger are turned back into feature runs through BroadcastMessage.
 */
using System.Collections.Generic;
using EventBus;
using SF.Common.Utils.Connectivity;
using Monosyne.Scene.V3;
using ArtEngine.Base.ArtEngine.Configurator;
using ArtEngine.Base.ArtEngine.Loader;
using System.Threading;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ContentSystem;
using BRITEVEX.Contracts.Session;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System.Threading.Tasks;
using System;

namespace ArtEngine.Platform.Implementation
{
    public class ArtEngineCore
    {
        public IAnimationManager AnimationManager;
        public IResourceManager ResourceManager;
        public IMessengerManager MessengerManager;
        public string Info;

        private ConfigData _jsonConfig;
        private TriggerBuilderCore _triggerBuilder;
        /// <summary>
        /// A list of pairs rather than a dictionary, because the same trigger id may be running
        /// several times at once. Each entry lives from Run until that run reports completion.
        /// </summary>
        private readonly List<KeyValuePair<string, IFeatureEngineCore>> _featureEngineCoreList = new List<KeyValuePair<string, IFeatureEngineCore>>();
        /// <summary>
        /// Seeded with UserId and SessionId in the constructor, then shared with both the trigger
        /// builder and the configurator's builder so that all of them read the same stored values.
        /// </summary>
        private readonly DataBuilderCore _dataBuilderCore;
        private readonly IRemoteAssetsHandler _assetsHandler;
        /// <summary>
        /// Starts as a no-op so Dispose can call it even when OnInit never subscribed to
        /// BroadcastMessage.
        /// </summary>
        private Action _broadcastMessageDispose = () => { };

        private readonly IContentProvider _contentProvider;
        private readonly ArtEngineConfigurator _configurator;
        private ConfigLoader _streamJson;
        private IConfAnimationParser _animationParser;
        /// <summary>
        /// Used to report exceptions during the operation of the ArtEngine
        /// </summary>
        public IArtEngineCrashSender Sender;

        public ArtEngineCore(ArtEngineConfigurator configurator, IRemoteAssetsHandler assetsHandler, IContentProvider contentProvider, IEventBusService eventBusService, IGameSession gameSession)
        {
            _configurator = configurator;
            _assetsHandler = assetsHandler;
            _contentProvider = contentProvider;
            _dataBuilderCore = new DataBuilderCore();
            _dataBuilderCore.Save("UserId", gameSession.UserId);
            _dataBuilderCore.Save("SessionId", gameSession.SessionId);
        }

        /// <summary>
        /// Loads the config, sets up the triggers from the component named "art", builds the
        /// managers, then calls action with the config. Every exception in these steps, including
        /// one thrown by action itself, goes to failAction instead of leaving this method.
        /// </summary>
        public async Task Init(string resourceTag, string path, AbstractNode canvas, CancellationToken token, Action<ConfigData> action, Action<Exception> failAction)
        {
            try
            {
                // Created before any loading so early failures can be reported; OnInit later
                // replaces it with the factory's sender.
                Sender = _configurator.CreateCrashSender($"ArtEnginePlatform Tag:{resourceTag} path:{path}");
                var jsonConfig = await OnInitRes(path, resourceTag, token);
                var version = jsonConfig.Ver;
                Info = $"ArtEnginePlatform Tag:{resourceTag} path:{path} version:{version}";
                // The cast reads each component's "name" entry, so a component without that key
                // makes the indexer throw before any match is found.
                InitTrigger(jsonConfig.Components.Find(a => (string)a["name"] == "art"));
                await OnInit(jsonConfig, version, canvas, token);
                action.Invoke(jsonConfig);
            }
            catch (Exception e)
            {
                failAction.Invoke(e);
            }
        }

        private void InitTrigger(Dictionary<string, object> data)
        {
            _triggerBuilder = new TriggerBuilderCore(this, _dataBuilderCore);
            _triggerBuilder.InitFeatureEngineData(data);
        }

        /// <summary>
        /// The pair is added before the engine starts so Skip can reach it while it runs. The
        /// completion callback removes that same pair, matched by key and engine, and only then
        /// calls action.
        /// </summary>
        public void Run(string triggerId, IDataMessage message, Action action)
        {
            var featureEngineCore = _triggerBuilder.BuildAnimation(triggerId);
            var featureEngineCoreByTriggerId = new KeyValuePair<string, IFeatureEngineCore>(triggerId, featureEngineCore);
            _featureEngineCoreList.Add(featureEngineCoreByTriggerId);
            featureEngineCore.Run(message, () =>
            {
                _featureEngineCoreList.Remove(featureEngineCoreByTriggerId);
                action.Invoke();
            });
        }

        /// <summary>
        /// Walks backwards so that a completion callback removing an entry during Skip does not
        /// shift the entries still to be visited. Every running engine with a matching key is
        /// skipped, not just the first.
        /// </summary>
        public void Skip(string triggerKey)
        {
            for (int i = _featureEngineCoreList.Count - 1; i >= 0; i--)
            {
                if (_featureEngineCoreList[i].Key.Equals(triggerKey))
                {
                    _featureEngineCoreList[i].Value.Skip(triggerKey);
                }
            }
        }

        /// <summary>
        /// Runs outside _featureEngineCoreList, so Skip cannot reach animations started this way,
        /// including those started by broadcast messages.
        /// </summary>
        public void RunByFeature(string featureId, IDataMessage message, Action action)
        {
            _triggerBuilder.BuildAnimationByFeature(featureId).Run(message, action);
        }

        public string ReportMessages()
        {
            return AnimationManager.ReportMessages();
        }

        public string Report()
        {
            return AnimationManager.Report();
        }
        public string Graph()
        {
            return AnimationManager.Graph();
        }        
        
        public string GraphDescendant()
        {
            return AnimationManager.GraphDescendant("*");
        }

        /// <summary>
        /// Returns false until Init has reached InitTrigger.
        /// </summary>
        public bool HasTrigger(string triggerId)
        {
            if (_triggerBuilder == null)
            {
                return false;
            }
            return _triggerBuilder.HasAnimation(triggerId);
        }

        /// <summary>
        /// Unsubscribes first so that no broadcast can start a feature run on managers that are
        /// being disposed.
        /// </summary>
        public void Dispose()
        {
            _broadcastMessageDispose();
            AnimationManager.Dispose();
            ResourceManager.Dispose();
            MessengerManager.Dispose();
        }

        /// <summary>
        /// Waits for the asset bundle with this tag and throws ArtEngineException if the request
        /// reports false. The loader is then pointed at the content node for the folder of path,
        /// loads the config and is cleaned straight away.
        /// </summary>
        private async Task<ConfigData> OnInitRes(string path, string resourceTag, CancellationToken token)
        {
            if (!(await _assetsHandler.RequestAndWait(resourceTag, token)))
            {
                throw new ArtEngineException($"ArtEngineInitialization no found the main config by Tag: {resourceTag}");
            }
            _streamJson = new ConfigLoader();
            var contentNode = _contentProvider.Get(PathUtils.GetFolderPath(path));
            _streamJson.Init(contentNode);
            _jsonConfig = _streamJson.Load();
            _streamJson.Clean();
            return _jsonConfig;
        }

        /// <summary>
        /// Groups the three config sections with the scene roots; CreateArtEngineContext sets both
        /// roots to the same canvas.
        /// </summary>
        public class ArtEngineContext
        {
            public object ConfDataRes;

            public object ConfDataMessages;

            public object ConfDataAnim;

            public AbstractNode PopupsRootScene;

            public AbstractNode RootScene;
        }

        /// <summary>
        /// The order matters: resources load before messages are wired, and the parser receives the
        /// base executors and the AnimationManager before it creates any executors, which
        /// AnimationManager.Init then takes together with the series lists.
        /// </summary>
        private async Task OnInit(ConfigData jsonConfig, ArtEngineVersion version, AbstractNode canvas, CancellationToken token)
        {
            var configData = jsonConfig.Components.Find(a => (string)a["name"] == "art");

            var configDataRes = configData["res"];
            var confDataMessages = configData["messages"];
            var configDataAnim = configData["anims"];

            var context =  CreateArtEngineContext(canvas, configDataRes, confDataMessages, configDataAnim);

            // Uses Info, which Init sets before calling this method, together with the canvas
            // game's FramePulse.
            var builder = _configurator.CreateBuilder(Info, _dataBuilderCore, canvas.Game.FramePulse, token);
            var factory = builder.Build(version);

            Sender = factory.CreateCrashSender();

            ResourceManager = factory.CreateResourceManager();
            MessengerManager = factory.CreateMessengerManager();
            // Awaited, so art resources exist in the scene before messages or animations are
            // created.
            await ResourceManager.LoadArt(context.ConfDataRes, context.RootScene, context.PopupsRootScene, token);

            MessengerManager.LoadArt(context.ConfDataMessages , token);
            MessengerManager.BroadcastMessage += BroadcastMessage;
            _broadcastMessageDispose = () => { MessengerManager.BroadcastMessage -= BroadcastMessage; };


            AnimationManager = factory.CreateAnimationManager();
            _animationParser = factory.CreateConfAnimationParser();

            var builderExecutors = factory.CreateBaseExecutorCollection();
            _animationParser.AddConfExec(builderExecutors);

            _animationParser.Init(AnimationManager);
            var executors = _animationParser.CreatExecutes(context.ConfDataAnim);
            var executorSeries = _animationParser.CreateSeriesExecutesList(context.ConfDataAnim);

            AnimationManager.Init(executors, executorSeries, version);
        }

        /// <summary>
        /// Needs OnInit to have run, since _animationParser is only created there; UpdateAnimation
        /// uses this to rebuild executors from patched JSON.
        /// </summary>
        public Dictionary<string, IFeatureExecutor> CreatExecutes(object json)
        {
            return _animationParser.CreatExecutes(json);
        }

        /// <summary>
        /// messageType is not used; the feature id alone chooses what runs, and completion is
        /// ignored.
        /// </summary>
        public void BroadcastMessage(string messageType, string featureId, Dictionary<string, object> data)
        {
            RunByFeature(featureId, new Message(data), () =>
            {
            });
        }

        private static ArtEngineContext CreateArtEngineContext(AbstractNode canvas, object configDataRes, object confDataMessages, object configDataAnim)
        {
            return new ArtEngineContext()
            {
                ConfDataRes = configDataRes,
                ConfDataMessages = confDataMessages,
                ConfDataAnim = configDataAnim,
                PopupsRootScene = canvas,
                RootScene = canvas
            };
        }
    }
}
