/*
 * Shows the wall-post widget in a browser dialog and turns the redirect back to the success URL
 * into a PostToWall result. The redirect's result query parameter holds a JSON object. A type
 * field completes the task; an error field, or neither field, faults it with
 * OdnoklassnikiSocialPostException. Navigations to other pages are ignored, so the dialog stays
 * open.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Browser.Ng;
using Newtonsoft.Json;
using Odnoklassniki.Api.Exceptions;
using Odnoklassniki.Api.Settings;
using Odnoklassniki.Old.Exceptions;
using Odnoklassniki.Old.Model.Dto;
using Odnoklassniki.Settings;
using Odnoklassniki.Utilities;
using XLog;

namespace Odnoklassniki.Browser
{
    internal class PostToWallDialogController : BrowserDialogController<PostToWall>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PostToWallDialogController");
        /// <summary>
        /// The prefix that marks the widget's return page, compared with StartsWith against each
        /// navigated URL.
        /// </summary>
        private readonly string _successUrl;

        public PostToWallDialogController(IBrowserPlatformServices browserPlatformServices, string successUrl, IViewSettings viewSettings) 
            : base(browserPlatformServices, viewSettings)
        {
            _successUrl = successUrl;
        }

        public override Task<PostToWall> Show(string openUrl)
        {
            Log.Info($"Make social post via opening url {openUrl}.");
            return base.Show(openUrl);
        }

        protected override void OnUrlNavigated(string url)
        {
            base.OnUrlNavigated(url);

            if (!url.StartsWith(_successUrl))
            {
                return;
            }

            // A cheap substring check on the whole URL, which also passes if another part of the
            // URL happens to contain either word.
            if (!url.Contains("type") && !url.Contains("error"))
            {
                return;
            }

            var queryParams = QueryParamsParser.ParseQueryParameters(url);
            // Only the result parameter is read; type and error are looked up inside its JSON, not
            // as query keys.
            var result = queryParams["result"];

            // A null or malformed value throws here without a local catch; this method is
            // synchronous, so the base's safe handler catches the exception and faults the task
            // with it.
            var resultDict = JsonConvert.DeserializeObject<Dictionary<string, string>>(result);

            if (resultDict.ContainsKey("type"))
            {
                // Id is left unset; only Type is filled from the reply.
                var postResult = new PostToWall
                {
                    Type = resultDict["type"]
                };
                Log.Debug("Social post has been successfully made.");
                SetResult(postResult);
            }
            else if (resultDict.ContainsKey("error"))
            {
                SetException(new OdnoklassnikiSocialPostException("Failed to post message to wall. Error received from Odnoklassniki during social post.. " + resultDict["error"]));
            }
            else
            {
                SetException(new OdnoklassnikiSocialPostException("Failed to post message to wall. Error received from Odnoklassniki during social post."));
            }
        }
    }
}
