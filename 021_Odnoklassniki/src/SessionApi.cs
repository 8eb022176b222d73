/*
 * Returns the session held in the session cache as an already completed task, with no network
 * request; the cast exposes it through the public IOdnoklassnikiSession interface.
 */
using System.Threading.Tasks;
using Odnoklassniki.Api.Model;
using Odnoklassniki.Model.Session;

namespace Odnoklassniki
{
    internal class SessionApi
    {
        private readonly ISessionCache _sessionCache;

        public SessionApi(ISessionCache sessionCache)
        {
            _sessionCache = sessionCache;
        }

        public Task<IOdnoklassnikiSession> GetCurrentSession()
        {
            return Task.FromResult((IOdnoklassnikiSession)_sessionCache.Session);
        }
    }
}
