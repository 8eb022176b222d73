/*
 * Common base for feature executors. It keeps the services handed over in ExecInitContext, exposes
 * the expression helpers, and gives subclasses their hook points; each helper passes straight to
 * the init context's Math object. Callers run an executor through Exec, which calls the virtual
 * OnExec, and each subclass must eventually call context.Ended so that whatever started it can
 * continue. The constructor does not set AnimationManager; Init must be called for that. Graph and
 * GraphDescendant render the executor as text for diagram and tree dumps.
 */
using System;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Publish;
using JsonParser.Contract;
using Linq.Extras;
using Monosyne.Actions;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using XLog;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public abstract class BaseExec : IFeatureExecutor
    {
        private readonly ExecInitContext _initContext;
        protected static readonly Logger Log = LogManager.Default.GetLogger("ArtEngine");
        protected IAnimationManager AnimationManager;
        protected IResourceManager ResourceManager;
        protected readonly IArtEngineCrashSender Sender;
        private readonly IEventBusService _publisher;
        /// <summary>
        /// Set by Dispose; subclasses read it so they stop starting new work.
        /// </summary>
        protected bool IsDisposed;

        protected BaseExec(ExecInitContext initContext)
        {
            _initContext = initContext;
            ResourceManager = initContext.ResourceManager;
            _publisher = initContext.Publisher;
            Sender = initContext.Sender;
            IsDisposed = false;
        }

        public void Exec(AnimationContext context)
        {
            OnExec(context);
        }

        protected virtual void OnExec(AnimationContext context)
        {
        }

        public virtual void Skip(AnimationContext context)
        {
        }

        public void Init(IAnimationManager animationManager)
        {
            AnimationManager = animationManager;
        }

        /// <summary>
        /// Resolves the key through ModifyName before asking the resource manager, so keys can
        /// depend on message data. The method contains no await, so it runs synchronously and
        /// returns an already finished task.
        /// </summary>
        protected async System.Threading.Tasks.Task<T> GetResource<T>(string key, IDataMessage message) where T : AbstractNode
        {
            return ResourceManager.GetNode<T>(ModifyName(key, message), message);
        }

        public string ModifyName(string text, IDataMessage msg)
        {
            return _initContext.Math.ModifyName(text, msg);
        }

        public bool GetCondition(string text, IDataMessage msg)
        {
            return _initContext.Math.GetCondition(text, msg);
        }

        public string GetCalcTextMath(string text, IDataMessage msg)
        {
            return _initContext.Math.GetCalcTextMath(text, msg);
        }

        public string StrToFormat(string text, string format = "#,0")
        {
            return _initContext.Math.StrToFormat(text, format);
        }

        public bool ProcessIf(string isDisabled)
        {
            return _initContext.Math.ProcessIf(isDisabled);
        }

        public object[] ParseList(string listKey, IDataMessage contextMessage)
        {
            return _initContext.Math.ParseList(listKey, contextMessage);
        }

        public object GetValue(string text, IDataMessage msg)
        {
            return _initContext.Math.GetValue(text, msg);

        }
        public virtual void Dispose()
        {
            IsDisposed = true;
        }

        /// <summary>
        /// Nothing is published when no publisher was supplied in the init context.
        /// </summary>
        protected void BackToLobby()
        {
            _publisher?.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
        }

        /// <summary>
        /// Besides writing the trace entry, this also publishes the back-to-lobby request.
        /// </summary>
        protected void LogTrace(string msg)
        {
            Log.Trace(SF.Common.Logging.LogCategory.Machine | SF.Common.Logging.LogCategory.Feature | SF.Common.Logging.LogCategory.Api, msg);
            BackToLobby();
        }

        /// <summary>
        /// Emits a state declaration aliased by the hash code. For example, ToString "X" with hash
        /// 42 gives state "X" as 42 followed by a newline, and containers link their children
        /// through these aliases.
        /// </summary>
        public virtual string Graph()
        {
            return "state \"" + ToString() + "\" as " + GetHashCode() + " \n";
        }

        /// <summary>
        /// deep is the prefix for the line; containers add one '*' per nesting level.
        /// </summary>
        public virtual string GraphDescendant(string deep)
        {
            return deep + " \"" + ToString() + "\"\n";
        }
    }
}
