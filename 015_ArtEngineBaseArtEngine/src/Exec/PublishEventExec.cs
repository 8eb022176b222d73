/*
 * Sends an event-bus request and plays an animation for its outcome. OnExec parses the JSON
 * request arguments into a dictionary, wraps it in UniversalEventBusDto, publishes it as a request
 * on the configured topic and event, and awaits the reply. On success it can store the reply data
 * through the data builder before playing the success animation. Bad arguments, a thrown request
 * or a canceled request play the error animation. _isWait decides whether the chain ends right
 * after publishing or when the outcome animation finishes, and StartAnimation keeps the two from
 * ending it twice.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Base.ArtEngine.Utils;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using Monosyne.Ext.Exceptions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using SF.Common.Logging;
using XLog;
using JsonConverter = ArtEngine.Core.ArtEngine.Utils.JsonConverter;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class PublishEventExec : BaseExec
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PublishEventExec");

        private readonly string _topic;
        private readonly string _eventName;
        private readonly string _condition;

        private readonly IEventBusService _eventBus;
        private readonly string _animId;
        private readonly string _errorAnimId;
        private readonly bool _isWait;
        private readonly string _value;
        private readonly string _requestArgs;
        private IRequest<UniversalEventBusDto> _request;
        private readonly IDataBuilder _builder;

        public PublishEventExec(string topic, string eventName, string animId, string errorAnimId,
                                bool isWait, string value, string requestArgs,
                                string condition, IDataBuilder builder, ExecInitContext initContext) : base(initContext)
        {
            _topic = topic;
            _eventName = eventName;
            _condition = condition;
            _eventBus = initContext.Publisher;
            _animId = animId;
            _errorAnimId = errorAnimId;
            _isWait = isWait;
            _value = value;
            _requestArgs = requestArgs;

            _builder = builder;
        }

        protected override async void OnExec(AnimationContext context)
        {
            base.OnExec(context);

            if (!GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            // _requestArgs must hold a JSON object; an array or bad JSON is logged and plays the
            // error animation.
            Dictionary<string, object> dictionary;
            try
            {
                dictionary = DeserializeObject(_requestArgs);
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Invalid request args for Topic:" + _topic + " Event:" + _eventName + ".", e);
                // Without waiting, the chain ends here, and StartAnimation then plays the error
                // animation with a no-op callback.
                if (!_isWait)
                {
                    context.Ended(context, this);
                }
                StartErrorAnimation(context);
                return;
            }

            var dto = new UniversalEventBusDto();
            dto.Deserialize(dictionary);

            UniversalEventBusDto result;
            try
            {
                _request = _eventBus.PublishRequest<UniversalEventBusDto>(_topic, _eventName, dto);
                // Without waiting, the chain is released as soon as the request is sent, and the
                // reply is handled in the background.
                if (!_isWait)
                {
                    context.Ended(context, this);
                }

                // Exceptions thrown while publishing and exceptions from the awaited task both
                // land in the catch below.
                result = await _request.Task;
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Exception on PublishRequest Topic:" + _topic + " Event:" + _eventName + ".", e);
                StartErrorAnimation(context);
                return;
            }

            // A dispose during the wait stops everything here: no animation plays, and when
            // waiting, this method does not end the chain.
            if (IsDisposed)
            {
                return;
            }

            // A request that completed as canceled is treated as a failure.
            if (_request.IsCanceled)
            {
                Log.Warn(LogCategory.Feature, "PublishRequest was canceled. Topic:" + _topic + " Event:" + _eventName);
                StartErrorAnimation(context);
                return;
            }

            if (!string.IsNullOrEmpty(_value))
            {
                var realValue = ModifyName(_value, context.Message);
                // The reply's dictionary is saved under the key produced by ModifyName, so the key
                // can depend on the message.
                _builder.Save(realValue, result.Serialize());
            }
            StartSuccessAnimation(context);
        }

        protected virtual Dictionary<string, object> DeserializeObject(string requestArgs)
        {
            var converter = new JsonConverter();
            // JObject.Parse accepts only a JSON object, so text such as "[1,2]" throws. Any
            // exception here, including one from the cast, is caught by OnExec.
            var json = JObject.Parse(requestArgs);
            return (Dictionary<string, object>)converter.ConvertFromJson(json);
        }

        private void StartSuccessAnimation(AnimationContext context)
        {
            StartAnimation(context, _animId);
        }

        private void StartErrorAnimation(AnimationContext context)
        {
            StartAnimation(context, _errorAnimId);
        }

        private void StartAnimation(AnimationContext context, string animId)
        {
            // The default callback does nothing. This covers the non-waiting case, where the chain
            // has already ended, and the skip case, where Skip releases it.
            Action<AnimationContext, IFeatureExecutor> ended = (a, b) =>
            {
            };

            if (_isWait && !context.IsSkip)
            {
                ended = context.Ended;
            }

            // An empty animation id ends at once instead of playing anything.
            if (string.IsNullOrEmpty(animId))
            {
                ended(context, this);
                return;
            }

            // When waiting, the chain is released only once the animation completes.
            AnimationManager.PlayAnimation(context.FeatureId, animId, context.Trigger, context.Message,
                () => ended(context, this));
        }

        public override void Skip(AnimationContext context)
        {
            base.Skip(context);
            // Invokes the ended callback stored for this exec, if one is registered.
            if (context.EndedCollection.ContainsKey(this))
            {
                context.EndedCollection[this](context, this);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Disposes the last request sent, if any.
            if (_request != null)
                _request.Dispose();
        }

        public override string ToString()
        {
            return "PublishEventExec _animId:" + _animId + ", _errorAnimId:" + _errorAnimId + ", _topic:" + _topic + ", _eventName:" + _eventName + ", condition:" + _condition + ", " +
                $" _value:{_value}, _requestArgs:{_requestArgs}, _isWait:{_isWait}"; 
        }    
    }

    /// <summary>
    /// Carries a plain dictionary through the event bus. It starts from an empty dictionary,
    /// Deserialize stores the given dictionary reference, and Serialize returns that same instance.
    /// </summary>
    public class UniversalEventBusDto : IFastSerializable, IFastDeserializable
    {
        private IDictionary<string, object> _data = new Dictionary<string, object>();

        public IDictionary<string, object> Serialize()
        {
            return _data;
        }

        public void Deserialize(IDictionary<string, object> data)
        {
            _data = data;
        }
    }
}
