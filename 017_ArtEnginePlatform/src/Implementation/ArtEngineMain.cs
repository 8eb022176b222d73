/*
 * Connects one ArtEngineCore to the event bus and view system under an identifier pair of resource
 * tag and path. Initialize stores the canvas and subscribes to "ArtEngine"/"Trigger" events;
 * InitEngine then loads the engine, optionally behind an overlay, and waits until the
 * "InitArtEngine" trigger completes. Triggers and skips run only when both parts of their
 * identifier equal this instance's Identifier. Dispose drops the subscriptions before disposing
 * the engine.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Platform.Dto;
using EventBus;
using XLog;
using SF.Common.View;
using SF.Common.View.Communication;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using JsonParser.Implementation;

namespace ArtEngine.Platform.Implementation
{
    public class ArtEngineMain
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger("ArtEngineMain");

        private readonly IEventBusService _eventBusService;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ArtEngineCore _engine;
        private readonly List<IDisposable> _subscriptions;
        private AbstractNode _canvas;

        public KeyValuePair<string, string> Identifier { get; private set; }

        public ArtEngineMain(IEventBusService eventBusService, IObservableViewContext observableViewContext, IOverlayFactory overlayFactory
                            ,ArtEngineCore engine)
        {
            _engine = engine;
            _eventBusService = eventBusService;
            _observableViewContext = observableViewContext;
            _overlayFactory = overlayFactory;
            _subscriptions = new List<IDisposable>();
        }

        /// <summary>
        /// Must be called before InitEngine, because _canvas is passed to the engine as the scene
        /// root.
        /// </summary>
        public virtual void Initialize(AbstractNode canvas)
        {
            _canvas = canvas;
            _subscriptions.Add(_eventBusService.Subscribe<StartByTriggerDto>("ArtEngine", "Trigger", OnStartByTrigger));
        }

        /// <summary>
        /// Stores Identifier first so the trigger filtering and log lines in the callbacks use the
        /// new tag and path.
        /// </summary>
        public async Task InitEngine(KeyValuePair<string, string> identifier, Dictionary<string, object> messageData, CancellationToken token)
        {
            Identifier = identifier;
            var resourceTag = identifier.Key;
            var path = identifier.Value;

            var tcs = new TaskCompletionSource();
            var message = new Message(messageData);

            // tcs is completed only when the InitArtEngine trigger reports done, so awaiting this
            // method covers both loading and the init animation.
            Action<ConfigData> startEngine = configData => StartEngine(configData, message, () =>
                                                                       {
                                                                           tcs.SetResult();
                                                                       });

            Action<Exception> failEngine = exception => {
                FailInitEngine(exception);
                tcs.SetResult();
            };

            // The overlay is shown only when "InitOverlay" is present, non-null and boxed true,
            // for example {"InitOverlay": true}; any other non-null type fails the cast.
            if (messageData.TryGetValue("InitOverlay", out var initOverlay) && initOverlay != null && (bool)initOverlay)
            {
                // The overlay token is disposed in finally so the overlay is removed even if Init
                // throws, before the child context lock is released.
                using (var lockedContext = await _observableViewContext.ViewContext.CreateChild().Lock(token))
                {
                    var overlayToken = _overlayFactory.Show(lockedContext);
                    try
                    {
                        await _engine.Init(resourceTag, path, _canvas, token, startEngine, failEngine);
                    }
                    finally
                    {
                        overlayToken.Dispose();
                    }
                }
            }
            else
            {
                await _engine.Init(resourceTag, path, _canvas, token, startEngine, failEngine);
            }

            await tcs.Task;
        }

        /// <summary>
        /// Runs only when the config defines "DisposeArtEngine", and blocks the calling thread on
        /// tcs.Task.Wait until that trigger's completion callback fires.
        /// </summary>
        public void DisposeAnimations()
        {
            if (HasTrigger("DisposeArtEngine"))
            {
                var tcs = new TaskCompletionSource();
                StartByTrigger(new StartByTriggerDto(
                        Identifier,
                        "DisposeArtEngine",
                        null
                    ), () =>
                    {
                        tcs.SetResult();
                    });
                tcs.Task.Wait();
            }
        }

        /// <summary>
        /// Deserializes a config, patches it as the loader does, and replaces each animation
        /// executor by its key; executors not named in the JSON are kept unchanged.
        /// </summary>
        public void UpdateAnimation(string json)
        {
            var configData = JsonConvert.DeserializeObject<ConfigData>(json);
            var config = new ConfigDataContainer();
            config.Data = configData;
            ConfigLoader.PatchConfigData(config);
            var executors = _engine.CreatExecutes(config.Anims);
            foreach (var executor in executors)
            {
                _engine.AnimationManager.SetFeatureExecutor(executor.Key, executor.Value);
            }
        }

        private void DisposeEngine()
        {
            _engine.Dispose();
        }

        private void StartEngine(ConfigData data, Message message, Action onEngineInited)
        {
            Log.Info($"Started ArtEngine with identifier tag:{Identifier.Key} path:{Identifier.Value}");
            StartByTrigger(new StartByTriggerDto(Identifier, "InitArtEngine", message), onEngineInited);
        }

        /// <summary>
        /// Logs the failure, reports it through the engine's Sender, then rethrows the same
        /// exception.
        /// </summary>
        private void
            FailInitEngine(Exception ex)
        {
            Log.Error($"Error: Initialization of ArtEngine by resourceTag:{Identifier.Key} path:{Identifier.Value}\n{ex}");
            _engine.Sender.SendCrashLog("Error: Initialization of ArtEngine", ex, null);
            throw ex;
        }

        private void OnStartByTrigger(StartByTriggerDto data)
        {
            StartByTrigger(data, () =>
            {

            });
        }

        /// <summary>
        /// string.Equals here is ordinal and case-sensitive. When either part of the identifier
        /// differs, nothing runs and action is never invoked. On an exception the error is reported
        /// and action is still invoked, so callers awaiting it can continue.
        /// </summary>
        public void StartByTrigger(StartByTriggerDto data, Action action )
        {
            try
            {
                if (data.Identifier.Key.Equals(Identifier.Key))
                {
                    if (data.Identifier.Value.Equals(Identifier.Value))
                    {
                        _engine.Run(data.Trigger, data.Message, action);
                    }
                }
            }
            catch (Exception ex)
            {
                _engine.Sender.SendCrashLog("Error: StartByTrigger of ArtEngine by Trigger:" + data.Trigger, ex, null);
                action.Invoke();
            }
        }

        public bool HasTrigger(string triggerId)
        {
            return _engine.HasTrigger(triggerId);
        }        
        
        /// <summary>
        /// Uses the same identifier filter as StartByTrigger and skips every running instance of
        /// the trigger.
        /// </summary>
        public void SkipByTrigger(StartByTriggerDto data)
        {
            if (data.Identifier.Key.Equals(Identifier.Key))
            {
                if (data.Identifier.Value.Equals(Identifier.Value))
                {
                    _engine.Skip(data.Trigger);
                }
            }
        }

        /// <summary>
        /// Subscriptions are disposed first so no new trigger events reach the engine while it is
        /// being disposed.
        /// </summary>
        public virtual void Dispose()
        {
            _subscriptions?.DisposeAll();
            _subscriptions?.Clear();
            DisposeEngine();
        }

        public string ReportMessages()
        {
            return _engine.ReportMessages();
        }

        public string Report()
        {
            return _engine.Report();
        }
        public string Graph()
        {
            return _engine.Graph();
        }
        public string GraphDescendant()
        {
            return _engine.GraphDescendant();
        }
    }
}
