/*
 * Exposes one shared SlotomaniaHttpResponseHolder through static calls, so any code can record a
 * string response or read back the recent ones.
 */
using Core.Http;

namespace BRITEVEX.Network
{
    public static class HttpResponseHolder
    {
        public static SlotomaniaHttpResponseHolder Current = new SlotomaniaHttpResponseHolder();

        public static void HoldResponse(HttpResponse<string> response)
        {
            Current.HoldResponse(response);
        }

        public static string GetLastResponses()
        {
            return Current.GetLastResponses();
        }
    }
}
