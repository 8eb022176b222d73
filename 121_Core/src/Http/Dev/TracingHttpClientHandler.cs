/*
 * Message handler that logs a full text dump of each HTTP exchange at trace level. It times the
 * inner handler's SendAsync, then writes the request line, headers and body, the elapsed time, and
 * either the response or the send error. A send failure is captured, traced, then rethrown with
 * its original stack trace, so callers get the same exception they would get without this handler.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace Core.Http.Dev
{
    public class TracingHttpClientHandler : DelegatingHandler
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TracingHttpClientHandler));

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = null;
            ExceptionDispatchInfo dispatchInfo = null;

            var requestStopwatch = Stopwatch.StartNew();

            try
            {
                // ConfigureAwait(false) lets the rest of the method run without returning to the
                // caller's synchronization context.
                response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Log.Warn($"Unable to send request {request.RequestUri}", e);
                // Capturing the exception instead of rethrowing it here lets the trace be written
                // first; Throw below restores the original stack trace.
                dispatchInfo = ExceptionDispatchInfo.Capture(e);
            }

            // The elapsed time covers only the inner send, not the tracing.
            var ms = requestStopwatch.ElapsedMilliseconds;

            await Trace(request, response, dispatchInfo?.SourceException, ms).ConfigureAwait(false);

            if (dispatchInfo != null)
            {
                dispatchInfo.Throw();
            }

            return response;
        }

        /// <summary>
        /// Any failure while building the dump, including reading the bodies, is logged as a
        /// warning and swallowed, so a tracing error does not replace the result of the send.
        /// </summary>
        private async Task Trace(HttpRequestMessage request, HttpResponseMessage response, Exception ex, long responseTime)
        {
            Log.Info($"Trace request {request.RequestUri}. Response time: {responseTime}");

            try
            {
                var sb = new StringBuilder();
                sb.Append("REQUEST:");
                sb.AppendLine();
                sb.AppendFormat("{0} {1} HTTP/{2}", request.Method, request.RequestUri, request.Version);

                if (request.Content != null)
                {
                    sb.AppendLine();
                    sb.AppendFormat("Content-Type: {0}", request.Content.Headers.ContentType);
                    sb.AppendLine();
                    sb.AppendFormat("Content-Length: {0}", request.Content.Headers.ContentLength);
                    // A missing Content-Length is null and the lifted comparison is false, so a
                    // body is read only when its length is known and positive; a length of 0 or
                    // null prints only the header line.
                    if (request.Content.Headers.ContentLength > 0)
                    {
                        sb.AppendLine();
                        sb.AppendLine();
                        var requestConent = await request.Content.ReadAsStringAsync();
                        sb.Append(requestConent);
                    }
                }

                sb.AppendLine();
                sb.AppendLine();

                sb.AppendFormat("RESPONSE TIME: {0}ms", responseTime);
                sb.AppendLine();
                sb.AppendLine();

                sb.Append("RESPONSE:");
                sb.AppendLine();

                if (response != null)
                {
                    sb.AppendFormat("HTTP/{0} {1} {2}", response.Version, (int) response.StatusCode, response.StatusCode);
                    sb.AppendLine();

                    sb.AppendFormat("Server: {0}", response.Headers.Server);
                    sb.AppendLine();

                    sb.AppendFormat("Date: {0}", response.Headers.Date);
                    sb.AppendLine();

                    sb.AppendFormat("Content-Length: {0}", response.Content.Headers.ContentLength);

                    if (response.Content.Headers.ContentLength > 0)
                    {
                        sb.AppendLine();
                        sb.AppendLine();
                        var responseContent = await response.Content.ReadAsStringAsync();
                        sb.Append(responseContent);
                    }
                }
                else if (ex != null)
                {
                    sb.AppendLine(ex.ToString());
                }
                else
                {
                    sb.AppendLine("FAILED");
                }

                Log.Trace(Environment.NewLine + sb + Environment.NewLine);
            }
            catch (Exception e)
            {
                Log.Warn($"Unable to trace request {request.RequestUri}", e);
            }
        }
    }
}
