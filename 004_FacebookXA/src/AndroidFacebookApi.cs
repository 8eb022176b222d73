/*
 * Implements the platform-neutral Facebook API on Android by wrapping Facebook SDK Graph requests
 * in tasks. Each public call builds a GraphRequest inside a lambda handed to AsyncUtil, which
 * passes in a callback object, lets the lambda fire the request and then awaits the callback's
 * task, usually against the timeout in the shared settings. Responses are read either as org.json
 * objects through DataExtensions or as raw JSON text that Json.NET turns into DTOs. GetMe and
 * GetFriends share the paging loop in GetFriendsInternal. Every request is signed with the SDK's
 * current access token and tagged with the configured Graph API version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Com.Facebook;
using Org.Json;
using Facebook.Common;
using Facebook.Common.DTO;
using Facebook.Common.Model;
using Facebook.XA.Callbacks;
using Tuple = System.Tuple<Org.Json.JSONObject, Com.Facebook.GraphResponse>;
using DtoTupple = System.Tuple<Org.Json.JSONArray, Com.Facebook.GraphResponse>;
using XLog;

namespace Facebook.XA
{
    public class AndroidFacebookApi : IFacebookApi
    {
        // Number of friends to return per page.
        private const int FriendsLimit = 5000;

        private static readonly Logger Log = LogManager.Default.GetLogger("AndroidFacebookApi");

        /// <summary>
        /// Supplies the timeout, Graph API version and friends page size used when building
        /// requests.
        /// </summary>
        private readonly FacebookSettings _settings;

        public AndroidFacebookApi(Android.App.Activity activity, FacebookSettings settings)
        {
            _settings = settings;
        }

        public async Task<FacebookUser> GetMe(string accessToken, string[] userFields, CancellationToken token)
        {
            Log.Info();
            var joinedUserFields = UserFieldConverter.ConvertToQueryParameter(userFields, _settings.FriendsLimit);

            var result = await AsyncUtil.AsynchronizeWithTimeout<GraphJsonObjectCallback, Tuple>(_settings.Timeout, new GraphJsonObjectCallback(),
                                                          (clb) =>
                                                          {
                                                              // The lambda runs synchronously inside
                                                              // AsynchronizeWithTimeout before any await, so the
                                                              // request is already in flight when the timeout
                                                              // clock starts.
                                                              var request = GraphRequest.NewMeRequest(AccessToken.CurrentAccessToken, clb);
                                                              Android.OS.Bundle parameters = request.Parameters;
                                                              parameters.PutString("fields", joinedUserFields);
                                                              request.Version = _settings.ApiVersion;
                                                              request.ExecuteAsync();
                                                          });
            FacebookUser userData;
            try
            {
                // Item1 is the JSON object given to the callback; ToUser throws when required keys
                // such as id or permissions are missing, and the response is logged before the
                // exception is rethrown unchanged.
                userData = result.Item1.ToUser();
            }
            catch (Exception)
            {
                Log.Error("Incorrect getMe response: " + result.Item1);
                throw;
            }

            // ToUser sets AfterCursor only when the embedded friends list reported a next page, so
            // a blank cursor means no further page to count.
            if (!string.IsNullOrWhiteSpace(userData.AfterCursor))
            {
                // Fetches the remaining pages with only ids requested, since only their count is
                // used. Example: a first page of 5000 followed by pages of 5000 and 1200 gives
                // FriendsInAppCount 11200.
                var friends = await GetFriendsInternal(accessToken, token, "id", userData.AfterCursor);

                unchecked
                {
                    userData.FriendsInAppCount += friends.Count();
                }
            }

            return userData;
        }

        public async Task<IEnumerable<string>> GetCurrentPermissions(string accessToken, CancellationToken token)
        {
            Log.Info();
            var response = await AsyncUtil.AsynchronizeWithTimeout<GraphResponseCallback, GraphResponse>(_settings.Timeout, new GraphResponseCallback(),
													   (clb) =>
													   {
														   var request = GraphRequest.NewGraphPathRequest(AccessToken.CurrentAccessToken, "me/permissions", clb);
														   request.Version = _settings.ApiVersion;
														   request.ExecuteAsync();
													   });

            // GetPermissions keeps only entries whose status is granted.
            return DataExtensions.GetPermissions(response.JSONObject);
        }

        public Task<IEnumerable<FacebookFriend>> GetFriends(string accessToken, CancellationToken token)
        {
            return GetFriendsInternal(accessToken, token);
        }

        /// <summary>
        /// The defaults request the name fields for GetFriends; GetMe passes just id and starts
        /// from the cursor it already holds, so the first page is not fetched twice.
        /// </summary>
        private async Task<IEnumerable<FacebookFriend>> GetFriendsInternal(
            string accessToken,
            CancellationToken token,
            string fields = "id,name,first_name,last_name",
            string after = null)
        {
            Log.Info();
            string afterCursor = after;
            bool hasAfterCursor = true;
            int limit = _settings.FriendsLimit;
            var result = new List<FacebookFriend>();
            // One request per pass; the loop ends after the first page whose paging block lacks a
            // non-blank after cursor or next link, including a response that deserializes to null.
            while (hasAfterCursor)
            {
                var dto = await AsyncUtil.AsynchronizeWithTimeout<GraphJsonArrayCallback, DtoTupple>(
                _settings.Timeout, new GraphJsonArrayCallback(),
                (clb) =>
                {
                    // The lambda captures afterCursor as a variable and runs synchronously on each
                    // pass, so each request carries the cursor taken from the previous page.
                    var request = GraphRequest.NewMyFriendsRequest(AccessToken.CurrentAccessToken, clb);
                    Android.OS.Bundle parameters = request.Parameters;
                    parameters.PutString("fields", fields);
                    parameters.PutInt("limit", limit);
                    request.Version = _settings.ApiVersion;
                    // On a first pass with no starting cursor the after parameter is left out and
                    // the first page comes back.
                    if (!string.IsNullOrWhiteSpace(afterCursor))
                    {
                        parameters.PutString("after", afterCursor);
                    }

                    request.ExecuteAsync();
                });

                // The page and its paging block are read from the raw response text with Json.NET
                // rather than from the callback's JSONArray.
                var jsonFriends = (DataWrapperDto<List<FriendDto>>)JsonConvert.DeserializeObject(dto.Item2.RawResponse, typeof(DataWrapperDto<List<FriendDto>>));
                if (jsonFriends != null && jsonFriends.paging != null && jsonFriends.paging.cursors != null &&
                    !string.IsNullOrWhiteSpace(jsonFriends.paging.cursors.after) &&
                    !string.IsNullOrWhiteSpace(jsonFriends.paging.next))
                {
                    afterCursor = jsonFriends.paging.cursors.after;
                }
                else
                {
                    hasAfterCursor = false;
                }

                // ToFriends yields a lazy sequence; AddRange materializes it into the accumulated
                // list.
                var friends = ToFriends(jsonFriends);
                result.AddRange(friends);
            }

            return result;
        }

        /// <summary>
        /// A null DTO, a null data list and null entries all produce no friends instead of
        /// throwing.
        /// </summary>
        private static IEnumerable<FacebookFriend> ToFriends(DataWrapperDto<List<FriendDto>> dto)
        {
            if (dto != null && dto.data != null)
            {
                return dto.data.Where(f => f != null).Select(f => f.ToFriend());
            }

            return Enumerable.Empty<FacebookFriend>();
        }

        public async Task<IEnumerable<FacebookFriend>> GetInvitableFriends(string accessToken, IEnumerable<string> excludedIds, CancellationToken token)
        {
            Log.Info();

            var response = await AsyncUtil.AsynchronizeWithTimeout<GraphResponseCallback, GraphResponse>(_settings.Timeout, new GraphResponseCallback(),
													   (clb) =>
													   {
														   // The request is a POST that also carries a method
														   // parameter of get, so the parameters below,
														   // including the excluded id list, go in the request
														   // body.
														   var request = new GraphRequest(AccessToken.CurrentAccessToken, "me/invitable_friends", null, HttpMethod.Post, clb);
														   request.Version = _settings.ApiVersion;

														   var parameters = request.Parameters;
														   parameters.PutString("fields", "id,name,first_name,last_name,picture");
														   // The fixed FriendsLimit constant sets this page
														   // size, not the configured limit that the friends
														   // paging loop uses.
														   parameters.PutInt("limit", FriendsLimit);
														   // Builds a JSON-style array of single-quoted ids:
														   // ids 12 and 34 give ['12','34'], and an empty
														   // sequence gives [].
														   string jsonFormattedHybridIdList = $"[{string.Join(",", excludedIds.Select((id) => $"'{id}'"))}]";
														   parameters.PutString("excluded_ids", jsonFormattedHybridIdList);
														   parameters.PutString("method", "get");
														   request.ExecuteAsync();
													   });

            // Only this one page is read; unlike GetFriendsInternal, no paging cursor is followed.
            var friends = (DataWrapperDto<List<FriendDto>>)JsonConvert.DeserializeObject(response.RawResponse, typeof(DataWrapperDto<List<FriendDto>>));
            return ToFriends(friends);
        }

        public Task<T> PostActivity<T>(string appId, Dictionary<string, string> parameters, CancellationToken token)
        {
            return Task.FromResult(default(T));
        }

        public async Task<string> PostPictureToStaging(string accessToken, Stream imageStream, CancellationToken token)
        {
            Log.Info();
            // Uses Asynchronize without a timeout, so this await lasts until the SDK invokes the
            // callback.
            var response = await AsyncUtil.Asynchronize<GraphResponseCallback, GraphResponse>(new GraphResponseCallback(),
                                           clb =>
                                           {
                                               // The stream is decoded to a bitmap synchronously
                                               // inside the lambda, before the upload request
                                               // starts.
                                               var request = CreateUploadStagingResourceWithImageRequest(AccessToken.CurrentAccessToken, Android.Graphics.BitmapFactory.DecodeStream(imageStream), clb);
                                               request.Version = _settings.ApiVersion;
                                               request.ExecuteAsync();
                                           });

            var imageInfo = (PublishedImageDto)JsonConvert.DeserializeObject(response.RawResponse, typeof(PublishedImageDto));
            // Returns null when the raw response deserializes to null, otherwise the uri of the
            // staged image.
            return imageInfo?.uri;

        }

        public Task<bool> IsSessionValid(string accessToken, string appId, CancellationToken token)
        {
            Log.Info();
            // Compares the current token's expiry with the device clock at the moment of the call.
            return Task.FromResult(AccessToken.CurrentAccessToken.Expires.After(new Java.Util.Date()));
        }

        public Task<DateTime> GetTokenExpirationTime(string accessToken, string appId, CancellationToken token)
        {
            Log.Info();
            throw new NotSupportedException();
        }

        private static GraphRequest CreateUploadStagingResourceWithImageRequest(
            AccessToken accessToken,
            Android.Graphics.Bitmap image,
            GraphRequest.ICallback callback)
        {
            Android.OS.Bundle parameters = new Android.OS.Bundle(1);
            parameters.PutParcelable("file", image);
            // The bitmap goes into a one-entry bundle under the key file and is posted to
            // me/staging_resources; the caller sets the API version before executing.
            GraphRequest uploadRequest = new GraphRequest(accessToken, "me/staging_resources", parameters, HttpMethod.Post, callback);
            return uploadRequest;
        }
    }
}
