/*
 * Provides additional data with no headers, using one shared, empty, read-only dictionary.
 */
using System.Collections.Generic;

namespace Messaging
{
	public class NoAdditionalData : IAdditionalDataProvider
	{
		private static readonly IReadOnlyDictionary<string, string> NoAdditionalHeaders =
			new Dictionary<string, string>(0);

		public IReadOnlyDictionary<string, string> AdditionalHeaders
		{
			get { return NoAdditionalHeaders; }
		}
	}
}
