/*
 * Persists sessions through an ISessionStorage keyed by the app id: a read loads the entry for
 * that id, an update saves it and a clear removes it.
 */
using System.Collections.Generic;
using Browser.Ng;

namespace Odnoklassniki.Model.Session
{
    internal class BrowserSessionCache : ISessionCache
    {
        private readonly ISessionStorage<OdnoklassnikiSession> _sessionStorage;
        private readonly string _appId;

        public BrowserSessionCache(ISessionStorage<OdnoklassnikiSession> sessionStorage, string appId)
        {
            _sessionStorage = sessionStorage;
            _appId = appId;
        }

        /// <summary>
        /// Every read loads from storage, because nothing is cached at this level.
        /// </summary>
        public OdnoklassnikiSession Session => _sessionStorage.TryLoad(_appId);

        /// <summary>
        /// Unlike TryLoad and Remove, Save is given no key; sessions built by this code carry the
        /// app id as their PathKey.
        /// </summary>
        public void UpdateSession(OdnoklassnikiSession session)
        {
            _sessionStorage.Save(session);
        }

        public void Clear()
        {
            _sessionStorage.Remove(_appId);
        }
    }
}
