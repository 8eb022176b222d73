/*
 * Every logged request, URL and answer passes through masking first. Objects become a JToken tree,
 * while text is tried as JSON and otherwise treated as form data. A URL has only its query after
 * the first '?' masked. Start, HTTP outcome and read answers are logged at Info on the "Api"
 * logger, and unreadable answers at Warn with the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XLog;

namespace ApiCommunication.Logger
{
    /// <summary>
    /// Logs each server call: the request's fields when it starts, the HTTP outcome, and the answer once
    /// read (or why it could not be read). A field whose name is in the masked set is logged as "***"
    /// wherever it appears: in a JSON request or answer (at any depth), in form data and in the URL's query.
    /// </summary>
    public class DefaultApiLogger : IApiLogger
    {
        public const string Mask = "***";

        private static readonly XLog.Logger Log = LogManager.Default.GetLogger("Api");

        private readonly HashSet<string> _maskedFields;

        public DefaultApiLogger(HashSet<string> maskedFields)
        {
            // A null set means no field is masked; name matching follows the set's own comparer.
            _maskedFields = maskedFields ?? new HashSet<string>();
        }

        public void OnStart(RpcAddress rpcAddress, object request)
        {
            Log.Info($"{rpcAddress} request: {MaskRequest(request)}");
        }

        public void OnExecuted(HttpResponse<string> response)
        {
            // A status is logged as its number, e.g. 404; without one, the exception's message
            // follows "no response: ", or nothing does when there is no exception.
            var outcome = response.StatusCode.HasValue ? ((int)response.StatusCode.Value).ToString() : "no response: " + response.Exception?.Message;
            Log.Info($"{response.Request?.Method} {MaskUrl(response.Request?.Uri)} -> {outcome} ({response.ResponseTime} ms)");
        }

        public void OnProcessed<T>(RpcAddress rpcAddress, object request, HttpResponse<string> response, UniformResponse<T> apiResponse)
        {
            // A null UniformResponse is logged as error code 0.
            Log.Info($"{rpcAddress} answer (error code {apiResponse?.ErrorCode ?? 0}): {MaskText(response.GetResultSafe())}");
        }

        public void OnInvalidResponse(RpcAddress rpcAddress, object request, HttpResponse<string> response, InvalidResponseException ex)
        {
            Log.Warn($"{rpcAddress} answer could not be read: {MaskText(response.GetResultSafe())}", ex);
        }

        private string MaskRequest(object request)
        {
            if (request == null)
            {
                return "null";
            }
            if (request is string text)
            {
                return MaskText(text);
            }
            return MaskToken(JToken.FromObject(request)).ToString(Formatting.None);
        }

        /// <summary>JSON when it reads as JSON, otherwise form data (name=value pairs joined by '&amp;').</summary>
        private string MaskText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            try
            {
                // A JSON text such as {"a":{"token":"x"}} with token masked is logged as
                // {"a":{"token":"***"}}.
                return MaskToken(JToken.Parse(text)).ToString(Formatting.None);
            }
            catch (JsonReaderException)
            {
                // Non-JSON text such as a=1&token=x becomes a=1&token=***.
                return MaskForm(text);
            }
        }

        private string MaskUrl(string url)
        {
            if (url == null)
            {
                return null;
            }
            var queryStart = url.IndexOf('?');
            return queryStart < 0 ? url : url.Substring(0, queryStart + 1) + MaskForm(url.Substring(queryStart + 1));
        }

        private string MaskForm(string form)
        {
            return string.Join("&", form.Split('&').Select(pair =>
            {
                var separator = pair.IndexOf('=');
                // The name is unescaped before lookup so t%6Fken matches token; a pair without '='
                // is never masked.
                var name = separator < 0 ? pair : Uri.UnescapeDataString(pair.Substring(0, separator));
                return separator >= 0 && _maskedFields.Contains(name) ? pair.Substring(0, separator + 1) + Mask : pair;
            }));
        }

        private JToken MaskToken(JToken token)
        {
            switch (token)
            {
                case JObject obj:
                    foreach (var property in obj.Properties())
                    {
                        if (_maskedFields.Contains(property.Name))
                        {
                            // The whole value is replaced, so anything nested under a masked name
                            // is not walked.
                            property.Value = Mask;
                        }
                        else
                        {
                            MaskToken(property.Value);
                        }
                    }
                    break;
                // Array items are walked one by one; primitive values fall through the switch
                // unchanged.
                case JArray array:
                    foreach (var item in array)
                    {
                        MaskToken(item);
                    }
                    break;
            }
            // The token is changed in place and returned so the caller can go straight on to
            // ToString.
            return token;
        }
    }
}
