/*
 * Creates configured Android-native HTTP message handlers. Each call to Create builds a fresh
 * AndroidClientHandler, turns on gzip and deflate decompression, and then passes the handler to
 * the injected configurator.
 */
using System;
using System.Net;
using System.Net.Http;
using Core.Http;
using XLog;
using Xamarin.Android.Net;

namespace BRITEVEX.XA.Common.Network.Http
{
    public class AndroidHttpClientHandlerFactory : Core.Http.IHttpMessageHandlerFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AndroidHttpClientHandlerFactory");

        private readonly IHttpClientHandlerConfigurator _configurator;

        public event Action<string> HandlerTypeChanged = _ => { };

        public AndroidHttpClientHandlerFactory(IHttpClientHandlerConfigurator configurator)
        {
            _configurator = configurator;
        }

        /// <summary>
        /// Reported as supported unconditionally, independent of the configurator.
        /// </summary>
        public bool IsProxySupported => true;

        /// <summary>
        /// Each call returns a new handler, and disposing it is left to the caller.
        /// </summary>
        public HttpMessageHandler Create()
        {
            Log.Info("Creating new AndroidHttpClientHandler");
            var handler = new AndroidClientHandler
            {
                AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip
            };
            // The configurator runs after the decompression setting, so anything it sets on the
            // handler takes precedence.
            _configurator.Configure(handler);

            return handler;
        }

        public void SetHandlerType(string handlerType)
        {
        }
    }
}
