/*
 * Builds a URL by collecting query parameters and appending them, percent-encoded, to an escaped
 * base address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Vkontakte.Services
{
	internal sealed class UrlBuilder
	{
		private readonly string _baseAddress;
		/// <summary>
		/// Keys must be unique: adding the same key twice throws ArgumentException from
		/// Dictionary.Add.
		/// </summary>
		private readonly Dictionary<string, string> _parameters;

		public UrlBuilder(string baseAddress)
		{
			_baseAddress = baseAddress;
			_parameters = new Dictionary<string, string>();
		}

		public UrlBuilder WithParameter(string key, string value)
		{
			// Null values are skipped, so optional parameters can be chained without checks.
			if (value != null)
				_parameters.Add(key, value);
			return this;
		}

		public UrlBuilder WithParameter(string key, int? value)
		{
			if (value != null)
				_parameters.Add(key, value.ToString());
			return this;
		}

		public UrlBuilder WithParameter(string key, long? value)
		{
			if (value != null)
				_parameters.Add(key, value.ToString());
			return this;
		}

		public UrlBuilder WithParameter(string key, ICollection<long> value)
		{
			// Null or empty collections are skipped; other collections are joined with commas,
			// e.g. {1, 2, 3} becomes "1,2,3".
			if (value != null && value.Any())
				_parameters.Add(key, string.Join(",", value));
			return this;
		}

		public UrlBuilder WithParameter(string key, float? value)
		{
			if (value != null)
				_parameters.Add(key, value.ToString());
			return this;
		}

		public UrlBuilder WithParameter(string key, DateTime? value)
		{
			// Sent as Unix seconds; the conversion to DateTimeOffset treats a local or unspecified
			// DateTime as local time.
			if (value != null)
				_parameters.Add(key, ((DateTimeOffset) value.Value).ToUnixTimeSeconds().ToString());
			return this;
		}

		public override string ToString()
		{
			var resultAddress = Uri.EscapeUriString(_baseAddress);
			if (_parameters.Count == 0)
				return resultAddress;

			var stringBuilder = new StringBuilder();

			foreach (var parameter in _parameters)
			{
				stringBuilder
					.Append(Uri.EscapeDataString(parameter.Key))
					.Append('=')
					.Append(Uri.EscapeDataString(parameter.Value))
					.Append('&');
			}
			// Drops the trailing '&'; with parameters a=1 and b=2 the result is base + "?a=1&b=2".
			stringBuilder.Remove(stringBuilder.Length - 1, 1);

			var query = stringBuilder.ToString();
			return resultAddress + "?" + query;
		}
	}
}
