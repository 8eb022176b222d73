// Stand-in for the payment page library's benefit icons store (PaymentPageTemplate.API.DynamicIconsContract): the icons
// read for the open page, by id, until they are disposed.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public class DynamicBenefitIcons
    {
        private readonly Dictionary<string, Stream> _icons = new Dictionary<string, Stream>();

        public IReadOnlyCollection<string> Ids
        {
            get { lock (_icons) return _icons.Keys.ToArray(); }
        }

        public void Set(string id, Stream icon)
        {
            lock (_icons)
            {
                if (_icons.TryGetValue(id, out var old))
                    old.Dispose();
                _icons[id] = icon;
            }
        }

        public void Clear()
        {
            lock (_icons)
            {
                foreach (var icon in _icons.Values)
                    icon.Dispose();
                _icons.Clear();
            }
        }
    }
}
