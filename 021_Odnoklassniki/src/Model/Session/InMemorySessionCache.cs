/*
 * Keeps the last session in a field in front of another ISessionCache. A read loads from the inner
 * cache only while the field is null. Updates and clears go to the inner cache first and then to
 * the field.
 */
namespace Odnoklassniki.Model.Session
{
    internal class InMemorySessionCache : ISessionCache
    {
        private OdnoklassnikiSession _session;
        private readonly ISessionCache _persistentSessionCache;

        public InMemorySessionCache(ISessionCache persistentSessionCache)
        {
            _persistentSessionCache = persistentSessionCache;
        }

        public OdnoklassnikiSession Session
        {
            get
            {
                // A null from the inner cache is not remembered, so each read tries again until a
                // session exists.
                if (_session == null)
                {
                    _session = _persistentSessionCache.Session;
                }
                return _session;
            }
        }

        public void UpdateSession(OdnoklassnikiSession session)
        {
            // Writing to the inner cache first means that if its save throws, the field keeps its
            // old value.
            _persistentSessionCache.UpdateSession(session);
            _session = session;
        }

        public void Clear()
        {
            _persistentSessionCache.Clear();
            _session = null;
        }
    }
}
