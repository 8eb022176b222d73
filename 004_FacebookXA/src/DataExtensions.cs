/*
 * Reads Facebook Graph JSON, delivered by the SDK as org.json objects, into the shared user and
 * friend models. It relies on org.json's split between Get methods, which throw JSONException when
 * a key is missing or of the wrong type, and Opt methods, which return null or a supplied default.
 * ToUser uses GetPermissions for the nested permissions edge, which AndroidFacebookApi also calls
 * directly on the me/permissions response.
 */
using System;
using System.Collections.Generic;
using Org.Json;

using Facebook.Common.Model;

namespace Facebook.XA
{
	public static class DataExtensions
	{
		public static FacebookUser ToUser(this JSONObject map)
		{
			if (map == null)
			{
				throw new ArgumentNullException(nameof(map));
			}

			// The counts stay zero and the cursor empty when the friends edge is absent, so
			// callers see no friends and no next page.
			var friendsCount = 0;
			var friendsInAppCount = 0;
            var afterCursor = string.Empty;
            JSONObject friends = map.OptJSONObject("friends");
			if (friends != null)
			{
				JSONObject summary = friends.OptJSONObject("summary");
				if (summary != null)
					friendsCount = summary.GetInt("total_count");

				// FriendsCount comes from the summary, while FriendsInAppCount counts only the
				// entries on this page; GetMe adds entries from later pages.
				JSONArray objects = friends.OptJSONArray("data");
				if (objects != null)
					friendsInAppCount = objects.Length();

                var paging = friends.OptJSONObject("paging");
                // The after cursor is kept only when a non-blank next link exists, matching the
                // stop rule of the friends paging loop.
                if (paging != null && paging.Has("next") && paging.Has("cursors"))
                {
                    var next = paging.GetString("next");
                    if (!string.IsNullOrWhiteSpace(next))
                    {
                        var cursors = paging.OptJSONObject("cursors");
                        if (cursors != null && cursors.Has("after"))
                        {
                            afterCursor = cursors.GetString("after");
                        }
                    }
                }
            }

			var genderString = map.OptString("gender");
            var likedPages = new List<string>();
            var likes = map.OptJSONObject("likes");

            if (likes != null)
            {
                var data = likes.OptJSONArray("data");
                if (data != null)
                {
                    for (int i = 0; i < data.Length(); i++)
                    {
                        // Each liked page entry must be an object with an id, or GetString throws.
                        likedPages.Add(data.GetJSONObject(i).GetString("id"));
                    }
                }
            }

            // permissions is read with GetJSONObject, so a me response without that edge throws
            // JSONException; GetMe logs it and rethrows.
            var userPermissions = GetPermissions(map.GetJSONObject("permissions"));
            // Gender matching ignores case: male or MALE gives Male, female gives Female, and any
            // other value or a missing key gives Other.
            return new FacebookUser
			{
				Name = map.OptString("name", string.Empty),
				FirstName = map.OptString("first_name", string.Empty),
				LastName = map.OptString("last_name", string.Empty),
				Id = map.GetString("id"),
				Email = map.OptString("email"),
				Gender = string.Equals(genderString, "male", StringComparison.OrdinalIgnoreCase)
							   ? Gender.Male
							   : string.Equals(genderString, "female", StringComparison.OrdinalIgnoreCase)
									 ? Gender.Female
                    : Gender.Other,
				FriendsCount = friendsCount,
                FriendsInAppCount = friendsInAppCount,
                LikedPages = likedPages.ToArray(),
                Permissions = userPermissions.ToArray(),
                AfterCursor = afterCursor
            };
		}

		public static List<string> GetPermissions(JSONObject map)
		{
			var result = new List<string>();
			// data must be present or GetJSONArray throws. Example: entries for email granted and
			// user_friends declined yield just email.
			var data = map.GetJSONArray("data");
			for (int i = 0; i < data.Length(); i++)
			{
				var obj = data.Get(i) as JSONObject;
				if (obj.GetString("status") == "granted")
				{
					result.Add(obj.GetString("permission"));
				}
			}
			return result;
		}

		public static FacebookFriend ToFriend(this JSONObject map)
		{
			if (map == null)
			{
				throw new ArgumentNullException(nameof(map));
			}

			// name, first_name and id are required; last_name defaults to empty, installed to
			// false, and PictureUrl is null when any of picture, data or url is missing.
			return new FacebookFriend
			{
				FullName = map.GetString("name"),
				FirstName = map.GetString("first_name"),
				LastName = map.OptString("last_name", string.Empty),
				Id = map.GetString("id"),
				IsAppUser = map.OptBoolean("installed", false),
                PictureUrl = map.OptJSONObject("picture")?.OptJSONObject("data")?.OptString("url")
            };
		}

		public static string ToImageUri(this JSONObject map)
		{
			if (map == null)
			{
				throw new ArgumentNullException(nameof(map));
			}

			// Returns null rather than throwing when uri is absent.
			return map.OptString("uri", null);
		}
	}
}
