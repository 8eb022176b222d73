using System;
using System.Collections.Generic;
using System.Linq;

namespace Vkontakte.Utilities
{
	/// <summary>
	/// Parses parameters from the URL fragment, as returned by the token redirect.
	/// </summary>
	internal static class QueryParamsParser
	{
		public static Dictionary<string, string> ParseQueryParameters(string url)
		{
			var uri = new Uri(url);
			var query = uri.Fragment;
			// Pairs without exactly one '=' are dropped; a repeated key makes ToDictionary throw.
			return query.Substring(query.IndexOf('#') + 1)
				.Split('&')
				.Select(o => o.Split('='))
				.Where(items => items.Length == 2)
				.ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair[1]));
		}
	}
}
