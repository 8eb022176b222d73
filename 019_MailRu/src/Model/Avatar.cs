/*
 * Chooses one avatar URL for a requested size from pictures keyed by pixel size and held in
 * ascending key order; the original URL is kept separately.
 */
using System.Collections.Generic;
using System.Linq;

namespace MailRu.Model
{
    public struct Avatar
    {
        private readonly SortedDictionary<int, string> _pictures;

        internal Avatar(string originalUrl, SortedDictionary<int, string> pictures)
        {
            OriginalUrl = originalUrl;
            _pictures = pictures;
        }

        public string GetUrl(int width, int height)
        {
            // An empty set of pictures gives an empty string.
            if (_pictures.Count <= 0) return string.Empty;
            return _pictures[GetImageKey(width, height)];
        }

        public string OriginalUrl { get; private set; }

        private int GetImageKey(int width, int height)
        {
            var size = width > height ? width : height;
            var allKeys = _pictures.Keys.ToArray();
            var keysCount = allKeys.Length;

            var index = 0;
            // The loop stops at the first key that is at least the larger side, or else ends on
            // the last key: keys 32, 50 and 128 give 50 for size 40 and 128 for size 200.
            for (index = 0; index < (keysCount - 1); index++)
            {
                if (size <= allKeys[index])
                {
                    break;
                }
            }

            return allKeys[index];
        }
    }
}
