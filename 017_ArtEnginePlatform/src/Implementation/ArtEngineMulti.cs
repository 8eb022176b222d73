/*
 * Requests for an unknown tag and path never fail. Get* replies fall back to an empty
 * UniversalEventBusDto, a start completes at once, and update, skip and dispose messages are
 * dropped; only the dispose case logs a warning. Seven channels are request/reply and answer
 * through a Task, while three are one-way data messages. An engine enters the registry before its
 * asynchronous init finishes, so queries and triggers can reach it while it is still initialising.
 * Only InitEngine and the dispose paths write the two dictionaries, and they keep them paired key
 * for key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Base;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Extension;
using ArtEngine.Base.ArtEngine.Setting;
// using ArtEngine.Base.ArtEngine.Type; (a namespace the program does not hold; nothing of it is used here)
using ArtEngine.Base.Contracts;
using ArtEngine.Core.Contract.RecursiveEvaluation;
using ArtEngine.Platform.Contracts;
using ArtEngine.Platform.Dto;
using EventBus;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.View;
using SF.Common.View.Communication;
using XLog;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Core.Contract.AnimationEvents;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using EventBus.Serializable;
using SF.Shared.Data;
using SF.Shared.Report;

namespace ArtEngine.Platform.Implementation
{
    /// <summary>
    /// Hosts several ArtEngineMain instances keyed by (ResourceTag, ResourcePath) and routes event
    /// bus messages under the namespace "BRITEVEX.ArtEngine" + engineKey to them. Initialize must run
    /// before any message arrives, because engines are built from the canvas, view context and
    /// overlay factory it stores.
    /// </summary>
    public class ArtEngineMulti
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ArtEngineMulti));
        
        /// <summary>
        /// Key is (ResourceTag, ResourcePath); two engines with the same tag but different paths
        /// are kept apart, and re-initialising an existing pair disposes its engine and replaces the
        /// entry.
        /// </summary>
        private readonly Dictionary<KeyValuePair<string, string>, ArtEngineMain> _engines;
        /// <summary>
        /// The linked token each engine was initialised with; the engine's animations keep using it,
        /// so it is disposed together with the engine.
        /// </summary>
        private readonly Dictionary<KeyValuePair<string, string>, CancellationTokenSource> _engineTokens;
        private readonly IEventBusService _eventBusService;
        private IObservableViewContext _observableViewContext;
        private IOverlayFactory _overlayFactory;
        /// <summary>
        /// Invoked once for each InitEngine, not once per ArtEngineMulti.
        /// </summary>
        private readonly Func<ArtEngineCore> _artEngineCoreFunc;
        /// <summary>
        /// Holds the handles returned by Initialize's subscriptions; Dispose releases them so no
        /// handler runs after teardown.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Set only by Initialize; InitEngine initialises every engine it builds on this same node,
        /// so the node is null if an init request arrives before Initialize.
        /// </summary>
        private AbstractNode _canvas;
        /// <summary>
        /// Linked into every engine's token in InitEngine, so cancelling it cancels all engines at
        /// once; before Initialize it is the default token, which never cancels.
        /// </summary>
        private CancellationToken _disposeToken;
        private readonly string _engineKey;

        public ArtEngineMulti(IEventBusService eventBusService, Func<ArtEngineCore> artEngineCoreFunc, string engineKey)
        {
            _eventBusService = eventBusService;
            _artEngineCoreFunc = artEngineCoreFunc;
            _subscriptions = new List<IDisposable>();
            _engines = new Dictionary<KeyValuePair<string, string>, ArtEngineMain>();
            _engineTokens = new Dictionary<KeyValuePair<string, string>, CancellationTokenSource>();
            _engineKey = engineKey;
        }

        /// <summary>
        /// InitEngine reads the stored fields later, so replacing them only affects engines created
        /// afterwards.
        /// </summary>
        public virtual void Initialize(AbstractNode canvas, IObservableViewContext observableViewContext,
            IOverlayFactory overlayFactory, CancellationToken disposeToken)
        {
            _canvas = canvas;
            _observableViewContext = observableViewContext;
            _overlayFactory = overlayFactory;
            _disposeToken = disposeToken;
            // With engineKey "A" every channel below lives under "BRITEVEX.ArtEngine" + "A"; several
            // ArtEngineMulti instances with different keys can then share one bus without hearing
            // each other.
            var engineNamespace = "BRITEVEX.ArtEngine" + _engineKey;
            _subscriptions.Add(_eventBusService.SubscribeRequest<InitArtEngineDto, UnitSerializable>(engineNamespace,
                "AwaitInitializeEngine", AwaitInitEngineByEvent));
            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerWithMessageDto, UnitSerializable>(engineNamespace,
                "StartByTrigger", AwaitStartByTrigger));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<TriggerDto>(engineNamespace,
                "SkipTrigger", SkipTrigger));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<ArtEngineIdDto>(engineNamespace,
                "DisposeEngine", DisposeEngine));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UpdateAnimationsDto>( engineNamespace,
                "UpdateAnimations",UpdateAnimations));
            _subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, UniversalEventBusDto>(engineNamespace,
                 "GetEngines", GetEngines));
            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(engineNamespace,
                "GetAnimations", GetAnimations));
            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(engineNamespace,
                "GetMessages", GetMessages));
            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(engineNamespace,
                "GetGraph", GetGraph));
            _subscriptions.Add(_eventBusService.SubscribeRequest<TriggerDto, UniversalEventBusDto>(engineNamespace,
                "GetGraphDescendant", GraphDescendant));
            
        }

        /// <summary>
        /// Completes synchronously through an already-set TaskCompletionSource; the reply carries
        /// engine.ReportMessages() under "Messages", or is an empty dto when no engine has that tag
        /// and path.
        /// </summary>
        private Task<UniversalEventBusDto> GetMessages(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            var task = new TaskCompletionSource<UniversalEventBusDto>();
            var identifier = ConvertToIdentifier(triggerDto.Identifier);
            if(_engines.ContainsKey(identifier))
            {
                var engine = _engines[identifier];
                var result = new UniversalEventBusDto();
                result.Deserialize(new Dictionary<string, object>()
                {
                    {"Messages", engine.ReportMessages()}
                });
                task.SetResult(result);
                return task.Task;
            }

            task.SetResult(new UniversalEventBusDto());
            return task.Task;
        }
        
        /// <summary>
        /// Same lookup and reply shape as GetMessages, with the engine's GraphDescendant() result
        /// under "GraphDescendant".
        /// </summary>
        private Task<UniversalEventBusDto> GraphDescendant(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            var task = new TaskCompletionSource<UniversalEventBusDto>();
            var identifier = ConvertToIdentifier(triggerDto.Identifier);
            if(_engines.ContainsKey(identifier))
            {
                var engine = _engines[identifier];
                var result = new UniversalEventBusDto();
                result.Deserialize(new Dictionary<string, object>()
                {
                    {"GraphDescendant", engine.GraphDescendant()}
                });
                task.SetResult(result);
                return task.Task;
            }

            task.SetResult(new UniversalEventBusDto());
            return task.Task;
        }

        /// <summary>
        /// Same shape as GetMessages, with engine.Graph() under "Graph".
        /// </summary>
        private Task<UniversalEventBusDto> GetGraph(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            var task = new TaskCompletionSource<UniversalEventBusDto>();
            var identifier = ConvertToIdentifier(triggerDto.Identifier);
            if(_engines.ContainsKey(identifier))
            {
                var engine = _engines[identifier];
                var result = new UniversalEventBusDto();
                result.Deserialize(new Dictionary<string, object>()
                {
                    {"Graph", engine.Graph()}
                });
                task.SetResult(result);
                return task.Task;
            }

            task.SetResult(new UniversalEventBusDto());
            return task.Task;
        }

        /// <summary>
        /// Same shape as GetMessages, with engine.Report() under "Animations".
        /// </summary>
        private Task<UniversalEventBusDto> GetAnimations(TriggerDto triggerDto, CancellationTokenSource arg2)
        {
            var task = new TaskCompletionSource<UniversalEventBusDto>();
            var identifier = ConvertToIdentifier(triggerDto.Identifier);
            if (_engines.ContainsKey(identifier))
            {
                var engine = _engines[identifier];
                var result = new UniversalEventBusDto();
                result.Deserialize(new Dictionary<string, object>()
                {
                    {"Animations", engine.Report()}
                });
                task.SetResult(result);
                return task.Task;
            }
    
            task.SetResult(new UniversalEventBusDto());
            return task.Task;
        }

        /// <summary>
        /// Flattens the registry into a string-keyed map whose values are the engine objects
        /// themselves; an empty registry yields an empty dto.
        /// </summary>
        private Task<UniversalEventBusDto> GetEngines(UnitSerializable arg1, CancellationTokenSource arg2)
        {
            var task = new TaskCompletionSource<UniversalEventBusDto>();

            var result = new UniversalEventBusDto();
            // Tag and path are joined by one space, so ("Hud", "ui/main") becomes "Hud ui/main";
            // ToDictionary throws ArgumentException when two pairs format alike, as ("a b", "c")
            // and ("a", "b c") do.
            result.Deserialize(_engines.ToDictionary(p => p.Key.Key + " "+ p.Key.Value,p => (object) p.Value));
            task.SetResult(result);
            return task.Task;
        }

        private void UpdateAnimations(UpdateAnimationsDto dto)
        {
            var identifier = ConvertToIdentifier(dto.ArtEngineId);
            if (_engines.ContainsKey(identifier))
            {
                _engines[identifier].UpdateAnimation(dto.Data);
            }
        }
        
        private Task<UnitSerializable> AwaitStartByTrigger(TriggerWithMessageDto triggerDto, CancellationTokenSource tokenSource)
        {
            // Turns the callback-based StartByTrigger into the Task the bus reply waits on; the
            // reply is sent only when the engine invokes the callback.
            var listener = new TaskCompletionSource<UnitSerializable>();
            // The message is copied into a new Dictionary before wrapping, so the engine never
            // holds the dto's own dictionary instance.
            var startByTriggerDto = new StartByTriggerDto(ConvertToIdentifier(triggerDto.Identifier), triggerDto.Trigger, new Message(new Dictionary<string, object>(triggerDto.Message)));
            StartByTrigger(startByTriggerDto, ()=> 
            {
                listener.SetResult(UnitSerializable.Nothing);
            });
            return listener.Task;
        }

        /// <summary>
        /// 子Engine的StartByTrigger
        /// </summary>
        public void StartByTrigger(StartByTriggerDto data, Action action)
        {
            if (_engines.ContainsKey(data.Identifier))
            {
                _engines[data.Identifier].StartByTrigger(data, action);
            }
            else
            {
                Log.Error("ArtEngine can't found artEngine with resourceTag: " + data.Identifier.Key + " path: " +
                          data.Identifier.Value);
                // Invoking the callback even when no engine matches keeps AwaitStartByTrigger's
                // task from staying pending forever.
                action.Invoke();
            }
        }

        private void SkipTrigger(TriggerDto triggerDto)
        {
            var identifier = ConvertToIdentifier(triggerDto.Identifier);
            if (_engines.ContainsKey(identifier))
            {
                var engine = _engines[identifier];

                // A skip carries no message, so null goes where a start would pass the trigger's
                // message.
                var startByTriggerDto = new StartByTriggerDto(identifier, triggerDto.Trigger, null);

                engine.SkipByTrigger(startByTriggerDto);
            }
        }

        private async Task<UnitSerializable> AwaitInitEngineByEvent(InitArtEngineDto identifierDto,
            CancellationTokenSource tokenSource)
        {
            // The bus reply is sent only after the engine finishes initialising; the request's
            // token is linked in InitEngine.
            await InitEngine(identifierDto, tokenSource.Token);
            return UnitSerializable.Nothing;
        }

        private async Task InitEngine(InitArtEngineDto initArtEngineDto, CancellationToken token)
        {
            var identifier = ConvertToIdentifier(initArtEngineDto.Id);

            // The replacement is built and attached to the canvas before the old engine under the
            // same key is disposed.
            var artEngineMain = new ArtEngineMain(_eventBusService, _observableViewContext, _overlayFactory, _artEngineCoreFunc.Invoke());
            artEngineMain.Initialize(_canvas);
            if (_engines.TryGetValue(identifier, out var previousEngine))
            {
                // Disposing the previous engine also removes and disposes the token source stored
                // under this key, so the new source must be stored only after this call; stored
                // earlier, the new one would be disposed.
                DisposeEngine(identifier, previousEngine);
            }
            // Registered before InitEngine is awaited, so the other handlers already find this
            // engine while it initialises.
            _engines[identifier] = artEngineMain;
            // Cancelled when either this object's dispose token or the init request's token is
            // cancelled.
            var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(_disposeToken, token);
            _engineTokens[identifier] = linkedTokenSource;
            // If the engine's init throws, the exception reaches the awaiting request, and the
            // engine and its token stay registered.
            await artEngineMain.InitEngine(identifier, new Dictionary<string, object>(initArtEngineDto.Message),
                linkedTokenSource.Token);
        }

        /// <summary>
        /// Animations are disposed before the engine itself, then the token it was initialised with.
        /// </summary>
        private void DisposeEngine(KeyValuePair<string, string> identifier, ArtEngineMain main)
        {
            // Leaves _engines untouched: InitEngine overwrites the entry and the other overload
            // removes it first; a key with no stored token source is skipped.
            main.DisposeAnimations();
            main.Dispose();
            if (_engineTokens.TryGetValue(identifier, out var tokenSource))
            {
                _engineTokens.Remove(identifier);
                tokenSource.Dispose();
            }
        }

        /// <summary>
        /// Finds the entry by a linear scan that compares tag and path with string Equals, so a
        /// null tag or path in the request throws NullReferenceException instead of matching.
        /// </summary>
        private void DisposeEngine(ArtEngineIdDto identifierDto)
        {
            var identifier = ConvertToIdentifier(identifierDto);
            ArtEngineMain main = null;
            var findKey = default(KeyValuePair<string,string>);
            foreach (var key in _engines.Keys)
            {
                if (identifier.Key.Equals(key.Key) && identifier.Value.Equals(key.Value))
                {
                    findKey = key;
                    main = _engines[key];
                    break;
                }
            }

            // A second dispose for the same id therefore only logs a warning.
            if (main == null)
            {
                Log.Warn("ArtEngine can't found artEngine with identifierDto ResourceTag: " + identifierDto.ResourceTag +
                         " path: " + identifierDto.ResourcePath);
                return;
            }

            // Removed before disposal, so handlers that run later no longer find it.
            _engines.Remove(findKey);

            DisposeEngine(findKey, main);
        }

        /// <summary>
        /// Tag becomes Key and path becomes Value; every handler builds its lookup key here, so all
        /// lookups share this ordering.
        /// </summary>
        private KeyValuePair<string, string> ConvertToIdentifier(ArtEngineIdDto identifierDto)
        {
            return new KeyValuePair<string, string>(identifierDto.ResourceTag, identifierDto.ResourcePath);
        }

        private void DisposeAnimations()
        {
            foreach (var artEngineMain in _engines.Values)
            {
                artEngineMain.DisposeAnimations();
            }
        }
        
        
        /// <summary>
        /// Order: animations stop on all engines, then bus handlers are removed so no new message
        /// reaches an engine mid-teardown, then engines are disposed and the registry emptied, and
        /// token sources are disposed last without being cancelled.
        /// </summary>
        public virtual void Dispose()
        {
            DisposeAnimations();
            _subscriptions?.DisposeAll();
            _subscriptions?.Clear();
            foreach (var artEngineMain in _engines)
            {
                artEngineMain.Value.Dispose();
            }
            _engines.Clear(); 
            _engineTokens.Values.DisposeAll();
            _engineTokens.Clear();
        }

    }
}
