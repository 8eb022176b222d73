// Stand-in for the headers of the framework's Core.Http.HttpResponse: names match in any letter case.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Http
{
    public class ResponseHeaders
    {
        private readonly Dictionary<string, string[]> _headers = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        public void Add(string name, IEnumerable<string> values)
        {
            _headers[name] = _headers.TryGetValue(name, out var known) ? known.Concat(values).ToArray() : values.ToArray();
        }

        public bool TryGet(string name, out string[] values)
        {
            return _headers.TryGetValue(name, out values);
        }
    }
}
