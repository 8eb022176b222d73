/*
 * Keeps the last two string responses in a lock-guarded queue and skips any whose request URI
 * contains an ignored fragment. On request, the held responses are joined with CRLF.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Http;

namespace BRITEVEX.Network
{
    public class SlotomaniaHttpResponseHolder
    {
        /// <summary>
        /// When full, the oldest entry is dropped: holding A and B, adding C leaves B and C.
        /// </summary>
        private const int Capacity = 2;

        private readonly Queue<HttpResponse<string>> _responses = new Queue<HttpResponse<string>>(Capacity);

        private readonly string[] _ignoreList =
        {
            "contests/get_contests_list.do"
        };

        public void HoldResponse(HttpResponse<string> response)
        {
            // A null or empty URI is never filtered out.
            if (!string.IsNullOrEmpty(response.Request.Uri) && _ignoreList.Any(s => response.Request.Uri.Contains(s)))
            {
                return;
            }

            lock (_responses)
            {
                if (_responses.Count == Capacity && _responses.Count > 0)
                {
                    _responses.Dequeue();
                }

                _responses.Enqueue(response);
            }
        }

        public string GetLastResponses()
        {
            string responses;
            lock (_responses)
            {
                // string.Join calls ToString on each response, so HttpResponse decides the text of
                // each entry.
                responses = string.Join("\r\n", _responses);
            }

            return responses;
        }
    }
}
