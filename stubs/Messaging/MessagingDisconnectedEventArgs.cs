// Stand-in for the messaging library's disconnection event data (Messaging.MessagingDisconnectedEventArgs).
namespace Messaging
{
    public class MessagingDisconnectedEventArgs
    {
    }
}
