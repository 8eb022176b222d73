/*
 * Holds the topic and event name that a command's reply is published to; the constructor takes the
 * topic first, then the event name.
 */
namespace EventBus.Extensions.Commands
{
    public class ResponseWithTopic
    {
        public readonly string ResponseEventName;
        public readonly string TopicResponseName;

        public ResponseWithTopic(string topic, string response)
        {
            ResponseEventName = response;
            TopicResponseName = topic;
        }
    }
}
