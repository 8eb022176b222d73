/*
 * Sends an HTTP request-time event to event streaming from two sources: string responses passed to
 * LogResponse, and downloads reported by the RemoteResourceListener's DownloadFinished event. Both
 * paths turn their data into endpoint, status, exception-message and time strings. Both then go
 * through ValidateAndSend, which drops endpoints found in the exclusion set from dynamic config.
 * The constructor subscribes to the listener and Dispose unsubscribes, so disposing the instance
 * detaches it.
 */
using System;
using System.Collections.Generic;
using Core.Http;
using DynamicConfig;
using EventStreaming;
using Newtonsoft.Json;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.RemoteResourcesExtensions;

namespace BRITEVEX.Network
{
    public class ResponseTimeLogger : IDisposable
    {
        private readonly RemoteResourceListener _remoteResourceListener;
        private readonly IEventStreaming _eventStreaming;
        private readonly HashSet<string> _endpointExclusions;

        public ResponseTimeLogger(RemoteResourceListener remoteResourceListener, IEventStreaming eventStreaming, IDynamicConfig dynamicConfig)
        {
            _remoteResourceListener = remoteResourceListener;
            _eventStreaming = eventStreaming;
            // Exclusions are read once, at construction. Matching is exact and case-sensitive
            // against the endpoint string built by each path.
            _endpointExclusions = new HashSet<string>(dynamicConfig.GetArrayOf<string>("event_streaming:request_time_exclusions"));
            _remoteResourceListener.DownloadFinished += OnDownloadFinished;
        }

        public void LogResponse(HttpResponse<string> response)
        {
            // A response with no request or an empty URI sends no event.
            if (response?.Request == null || string.IsNullOrEmpty(response.Request.Uri))
            {
                return;
            }

            // Uri(string) throws UriFormatException when the string is not an absolute URI.
            var uri = new Uri(response.Request.Uri);
            // The endpoint key keeps only host and path and drops scheme, port and query. For
            // example, host h, path /a/b and query ?x=1 give "h/a/b".
            var url = uri.Host + uri.AbsolutePath;

            // A missing status code or exception becomes a null string.
            ValidateAndSend(url, response.StatusCode?.ToString(), response.Exception?.Message, response.ResponseTime.ToString());
        }

        private void OnDownloadFinished(string endpoint, string status, string exception, long timeMs)
        {
            ValidateAndSend(endpoint, status, exception, timeMs.ToString());
        }

        private void ValidateAndSend(string endpoint, string status, string exception, string timeMs)
        {
            if (_endpointExclusions.Contains(endpoint))
            {
                return;
            }

            _eventStreaming.SendEvent(ES.HttpRequestTimeEvent(endpoint, status, exception, timeMs), false);
        }

        public void Dispose()
        {
            _remoteResourceListener.DownloadFinished -= OnDownloadFinished;
        }
    }
}
