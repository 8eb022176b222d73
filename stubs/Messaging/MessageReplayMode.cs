// Stand-in for the messaging library's replay modes: what a new subscriber gets of the messages already received.
namespace Messaging
{
    public enum MessageReplayMode
    {
        NoReplay,
        ReplayAll,
        ReplayLast,

        /// <summary>The name some subscribers give ReplayLast.</summary>
        LastReceived = ReplayLast,

        /// <summary>The name 125's second currency balance service gives ReplayLast.</summary>
        ReplayLastMessage = ReplayLast
    }
}
