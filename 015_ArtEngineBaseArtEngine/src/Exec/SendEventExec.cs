/*
 * Publishes one event on the bus, with a payload shaped by a configured message type. OnExec goes
 * straight to Ended when the animation is cancelled or the condition fails. Otherwise it expands
 * the message text against the animation message, converts it according to _messageType, publishes
 * it and then calls Ended. Dictionary-style types are built into a UniversalEventBusDto and sent
 * with SerializeAndPublish, while an unrecognised type publishes a bare event with no payload.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Utils;
using Core;
using EventBus;
using EventBus.Extensions;
using JsonParser.Contract;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace ArtEngine.Base.ArtEngine.Exec
{
    public class SendEventExec : BaseExec
    {
        private readonly string _topic;
        private readonly string _eventName;
        private readonly IJsonToken _message;
        private readonly string _messageType;
        private readonly string _condition;
        private readonly IEventBusService _eventBus;

        public SendEventExec(string topic, string eventName, IJsonToken message, string messageType, string condition, ExecInitContext initContext)
            : base(initContext)
        {
            _condition = condition;
            _topic = topic;
            _eventName = eventName;
            _message = message;
            _messageType = messageType;
            _eventBus = initContext.Publisher;
        }

        protected override void OnExec(AnimationContext context)
        {
            if (context.CancellationContext.IsCancelled || !GetCondition(_condition, context.Message))
            {
                context.Ended(context, this);
                return;
            }

            base.OnExec(context);

            // The expanded text feeds only the scalar and array cases; the tooltip and dictionary
            // cases read _message again themselves.
            var modMessage = ModifyName(_message.Str(), context.Message);

            switch (_messageType)
            {
                case "string":
                    _eventBus.Publish(_topic, _eventName, modMessage.Str());
                    break;
                case "int":
                    _eventBus.Publish(_topic, _eventName, modMessage.Int());
                    break;
                case "double":
                    _eventBus.Publish(_topic, _eventName, modMessage.Double());
                    break;
                case "bool":
                    _eventBus.Publish(_topic, _eventName, modMessage.Bool());
                    break;
                case "intArray":
                    _eventBus.Publish(_topic, _eventName, modMessage.GetIntArr());
                    break;
                case "stringArray":
                    _eventBus.Publish(_topic, _eventName, modMessage.GetStringArr());
                    break;

                // The tooltip case reads the raw message through GetValue, not the expanded text,
                // and wraps the result as the single "eventId" entry of the DTO.
                case "tooltipData":
                    {
                        var messageValue = GetValue(_message.Str(), context.Message);
                        var dict = new Dictionary<string, object>
                                   {
                                       {"eventId", messageValue}
                                   };
                        var dtoTooltipData = new UniversalEventBusDto();
                        dtoTooltipData.Deserialize(dict);
                        _eventBus.SerializeAndPublish(_topic, _eventName, dtoTooltipData);
                        break;
                    }

                // The dictionary case parses the literal JSON from _message.ToString(), with no
                // expansion against the context.
                case "dictionary":
                    {
                        var dict = DeserializeObject(_message.ToString());
                        var dtoDictionary = new UniversalEventBusDto();
                        dtoDictionary.Deserialize(dict);
                        _eventBus.SerializeAndPublish(_topic, _eventName, dtoDictionary);
                        break;
                    }

                // The context case looks up a value by the message name and parses that value's
                // text as a JSON object.
                case "dictionary_from_context":
                    {
                        var value = GetValue(_message.Str(), context.Message);
                        var track = DeserializeObject(value.ToString());
                        var dictionary = new UniversalEventBusDto();
                        dictionary.Deserialize(track);

                        _eventBus.SerializeAndPublish(_topic, _eventName, dictionary);
                        break;
                    }

                default:
                    // Any other type, including an empty or misspelled one, publishes the event
                    // without a payload.
                    _eventBus.PublishSimple(_topic, _eventName);
                    break;
            }

            context.Ended(context, this);
        }

        /// <summary>
        /// Parses the text as a JSON object and casts the converter result to a dictionary. Text
        /// that isn't a JSON object fails in JObject.Parse, and the cast throws if the converter
        /// returns another type. The method is virtual, so subclasses can override the parsing.
        /// </summary>
        protected virtual Dictionary<string, object> DeserializeObject(string requestArgs)
        {
            var converter = new JsonConverter();
            var jsonObj = JObject.Parse(requestArgs);
            return (Dictionary<string, object>)converter.ConvertFromJson(jsonObj);
        }

        public override string ToString()
        {
            return string.Format("SendEventExec _topic:{0}, _eventName:{1}, condition:{2}, _messageType:{3}", _topic, _eventName, _condition, _messageType);
        }
    }
}
