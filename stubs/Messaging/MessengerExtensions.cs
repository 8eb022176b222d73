// Stand-in for the messaging library's messenger helpers (Messaging.MessengerExtensions), which 035 imports statically;
// the subscribe-by-message-type helper the features call is BRITEVEX.Messaging.MessengerExtensions.
namespace Messaging
{
    public static class MessengerExtensions
    {
    }
}
