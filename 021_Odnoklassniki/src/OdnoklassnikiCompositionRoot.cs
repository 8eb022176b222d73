/*
 * Wires the authentication and authorized API objects together from platform services, session
 * storage, settings and an HttpClient factory. The constructor creates one
 * OdnoklassnikiHttpClient, one UriResolver and one set of navigation settings, and every object
 * built here shares them. CreateAuthenticator must run before CreateAuthorizedApi, because it
 * creates the authenticator and session cache that the refresh decorator receives. If the order is
 * reversed, the decorator receives null for both.
 */
using System;
using System.Net.Http;
using Odnoklassniki.Api.Settings;
using Odnoklassniki.Authentication;
using Odnoklassniki.Model.Session;
using Odnoklassniki.Old.Url;
using Odnoklassniki.Settings;
using BrowserPlatformServices = global::Browser.Ng.IBrowserPlatformServices;

namespace Odnoklassniki
{
    internal class OdnoklassnikiCompositionRoot
    {
        private readonly BrowserPlatformServices _browserPlatformServices;
        private readonly global::Browser.Ng.ISessionStorage<OdnoklassnikiSession> _sessionStorage;
        private readonly OdnoklassnikiHttpClient _httpClient;
        private readonly UriResolver _uriResolver;
        private readonly UrlNavigationSettings _navigationSettings;
        private readonly IOdnoklassnikiSettings _settings;
        private Authenticator _authenticator;
        private ISessionCache _sessionCache;

        public OdnoklassnikiCompositionRoot(BrowserPlatformServices browserPlatformServices,
                                            global::Browser.Ng.ISessionStorage<OdnoklassnikiSession> sessionStorage,
                                            IOdnoklassnikiSettings settings,
                                            Func<HttpClient> getHttpClient)
        {
            _browserPlatformServices = browserPlatformServices;
            _sessionStorage = sessionStorage;
            _settings = settings;
            _httpClient = new OdnoklassnikiHttpClient(getHttpClient);
            _navigationSettings = new UrlNavigationSettings();
            _uriResolver = new UriResolver(settings, _navigationSettings);
        }

        /// <summary>
        /// Creates the authenticator once and returns the same instance on later calls, so the
        /// session cache is also created only once.
        /// </summary>
        public Authenticator CreateAuthenticator()
        {
            if (_authenticator != null)
                return _authenticator;

            _sessionCache = CreateSessionCache();
            _authenticator = new Authenticator(_browserPlatformServices,
                                                _sessionCache,
                                                _settings,
                                               _uriResolver,
                                                _navigationSettings,
                                                _httpClient);

            return _authenticator;
        }

        public IInvalidatingAuthorizationApi CreateAuthorizedApi(ISessionCache sessionCache)
        {
            var friendsApi = new FriendsApi(sessionCache, _uriResolver, _httpClient);
            var userApi = new UserApi(sessionCache, _uriResolver, _httpClient);
            var sessionApi = new SessionApi(sessionCache);

            // Layers from the inside out: the facade does the work, RefreshSessionOnSessionExpired
            // refreshes an expired token before a call, and InvalidatingAuthorizationApi rejects
            // everything once invalidated. The refresh layer uses the cache from
            // CreateAuthenticator, while the three inner APIs use the cache passed in.
            return new InvalidatingAuthorizationApi(new RefreshSessionOnSessionExpired(new AuthorizedApiFacade(friendsApi, userApi, sessionApi), _authenticator, _sessionCache));
        }

        private ISessionCache CreateSessionCache()
        {
            // An in-memory cache is layered over a browser-backed cache built from the session
            // storage and the application id.
            var sessionCache = new InMemorySessionCache(new BrowserSessionCache(_sessionStorage, _settings.AppId));
            return sessionCache;
        }
    }
}
