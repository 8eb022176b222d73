// Stand-in written from the program's callers: Messaging.MessagingDisconnectedEventArgs is used here but not held by this program.

namespace Messaging
{
    public partial class MessagingDisconnectedEventArgs
    {
    }
}
