/*
 * Holds a background image source as a URL, a stream, or both, and counts as valid when either is
 * set.
 */
using System;
using System.IO;

namespace BRITEVEX.ChoosePromo.Model
{
    public class RemoteImageInfo
    {
        private Uri _url;
        private Stream _stream;

        public Uri Url
        {
            get { return _url; }
        }

        public Stream Stream
        {
            get { return _stream; }
        }

        public bool IsValid
        {
            get { return Url != null || Stream != null; }
        }

        public void SetStream(Stream stream)
        {
            _stream = stream;
        }

        public void SetUrl(string url)
        {
            // A null or empty string keeps the previous Url, while a non-empty malformed string
            // makes the Uri constructor throw UriFormatException.
            if (!string.IsNullOrEmpty(url))
            {
                _url = new Uri(url);
            }
        }
    }
}
