/*
 * Queries an artifact search endpoint with a name pattern and turns the JSON reply into an
 * ArtifactDto. The constructor builds one HTTP service with no throttling, and its client sends
 * the same extra header on every request. GetArtifactInfos formats the query, awaits the response
 * and logs status and timing. It then reads and parses the body in two separate steps. A failure
 * in either step is logged and returns null instead of throwing, so callers must check for null.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Core.Http;
using ResourceSelector.Api.Dto;
using Newtonsoft.Json;
using SF.Common.Logging;
using XLog;

namespace ResourceSelector.Api
{
    public class ArtifactoryApi : IArtifactoryApi
    {
        /// <summary>
        /// string.Format inserts the search pattern as-is, so characters such as spaces or
        /// ampersands are not escaped before they reach the query string.
        /// </summary>
        private const string ArtifactorySearchUrlPattern = "https://artifactory.example/artifactory/api/search/artifact?name={0}&repos=assets-snapshot-local";

        private readonly IHttpService _httpService;

        private static readonly Logger Log = LogManager.Default.GetLogger("ArtifactoryApi");

        public ArtifactoryApi()
        {
            // X-Result-Detail is set as a default header, so every search asks for info and
            // properties for each hit.
            _httpService = new HttpService(
                () => new HttpClient
                {
                    DefaultRequestHeaders =
                    { { "X-Result-Detail", "info,properties" } }
                },
                HttpThrottler.NullThrottler,
                new EmptyHttpResponseHeadersProvider());
        }

        public async Task<ArtifactDto> GetArtifactInfos(string zipFileSearchPattern)
        {
            var url = string.Format(ArtifactorySearchUrlPattern, zipFileSearchPattern);
            var response = await _httpService.GetStringResponse(
                    new HttpRequest(Core.Http.HttpMethod.Get, url, type: "application/x-www-form-urlencoded"),
                    new CancellationToken())
                .ConfigureAwait(false);

            Log.Debug(LogCategory.Api, $"Api response for '{url}' is '{response.StatusCode}' in '{response.ResponseTime}ms'");

            string artifactStringInfos;

            try
            {
                artifactStringInfos = response.GetResult();
            }
            catch (System.Exception e)
            {
                Log.Error(LogCategory.Api, $"Failed to retrieve artifact infos from Artifactory by url '{url}'", e);
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<ArtifactDto>(artifactStringInfos);
            }
            catch (System.Exception e)
            {
                Log.Error(LogCategory.Api, $"Failed to parse artifact infos from Artifactory by url '{url}'", e);
                return null;
            }
        }
    }
}
